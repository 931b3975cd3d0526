/*
 * Tests the less common paths of DocumentConverterFactory. Each test writes an input into
 * ConverterTestBase's scratch folder, converts it, and reads the result back with outside
 * programs. pdftotext and pdfinfo read text and page counts, and pdfimages reads image sizes and
 * resolutions. LibreOffice makes the PPTX and Ghostscript makes the XPS. pdftoppm and Tesseract
 * read text that is only drawn. All of these programs must be on the path.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;
using ZenmeBex.Converter;

namespace ZenmeBex.Tests.Converter
{
    /// <summary>
    /// The other converters DocumentConverterFactory picks by extension.
    /// </summary>
    public class DocumentConverterBranchTests : ConverterTestBase
    {
        [Theory]
        [InlineData("notes.txt")]
        [InlineData("ready.pdf")]
        [InlineData("README")]
        public void CopiesFilesItDoesNotConvert(string name)
        {
            // Whatever the name, the output must equal the input byte for byte.
            var source = WriteText(name, "%PDF-1.4 or any other content");

            DocumentConverterFactory.Convert(source, PathOf("copy.out"));

            Assert.Equal(File.ReadAllBytes(source), File.ReadAllBytes(PathOf("copy.out")));
        }

        [Fact]
        public void ChoosesTheConverterWhateverTheCaseOfTheExtension()
        {
            // The upper-case .RTF extension must still choose the RTF converter; the letter's text
            // shows up in the PDF only if the file was converted.
            var rtf = WriteText("LETTER.RTF", @"{\rtf1\ansi Dear customer\par}");

            DocumentConverterFactory.Convert(rtf, PathOf("letter.pdf"));

            Assert.Contains("Dear customer", PdfText(PathOf("letter.pdf")));
        }

        [Fact]
        public void SavesWordAsWord97ForScansAndConvertsWord97ToPdf()
        {
            // As ScanProcessor.ConvertWordToWord2005 does: the target's extension names the format.
            using (var docx = File.OpenRead(WriteDocx("scan.docx", "Scanned page")))
            {
                // Create(".doc") picks a converter by the target's extension, and this Convert
                // overload reads from an open stream.
                DocumentConverterFactory.Create(".doc").Convert(docx, PathOf("scan.doc"));
            }

            // D0 CF 11 E0 opens the OLE compound file signature that Word 97 .doc files start
            // with.
            Assert.Equal(new byte[] { 0xD0, 0xCF, 0x11, 0xE0 }, new ArraySegment<byte>(File.ReadAllBytes(PathOf("scan.doc")), 0, 4));
            // The .doc just written is then converted to PDF by its extension, which covers the
            // other direction.
            DocumentConverterFactory.Convert(PathOf("scan.doc"), PathOf("scan.pdf"));
            Assert.Contains("Scanned page", PdfText(PathOf("scan.pdf")));
        }

        [Fact]
        public void ConvertsTheHtmlBodyOfAnEmail()
        {
            // A multipart/alternative mail with a plain part and a quoted-printable HTML part, in
            // which =C3=A9 is the UTF-8 encoding of é.
            var eml = WriteText("mail.eml", string.Join("\r\n",
                "From: Alice <alice@example.com>",
                "To: Bob <bob@example.com>",
                "Subject: Invoice",
                "MIME-Version: 1.0",
                "Content-Type: multipart/alternative; boundary=\"b1\"",
                "",
                "--b1",
                "Content-Type: text/plain; charset=utf-8",
                "",
                "Plain part",
                "--b1",
                "Content-Type: text/html; charset=utf-8",
                "Content-Transfer-Encoding: quoted-printable",
                "",
                "<html><body><p>Your invoice for the summer caf=C3=A9</p></body></html>",
                "--b1--",
                ""));

            DocumentConverterFactory.Convert(eml, PathOf("mail.pdf"));

            var text = PdfText(PathOf("mail.pdf"));
            Assert.Contains("Your invoice for the summer café", text);
            // The plain part's text must be missing, which shows that only the HTML alternative
            // was rendered.
            Assert.DoesNotContain("Plain part", text);
        }

        [Fact]
        public void ConvertsAPresentationSlideBySlide()
        {
            // A flat OpenDocument presentation with two slides, one text frame each, which soffice
            // turns into the PPTX under test.
            var fodp = WriteText("deck.fodp",
                "<?xml version=\"1.0\" encoding=\"UTF-8\"?><office:document xmlns:office=\"urn:oasis:names:tc:opendocument:xmlns:office:1.0\" xmlns:draw=\"urn:oasis:names:tc:opendocument:xmlns:drawing:1.0\" xmlns:text=\"urn:oasis:names:tc:opendocument:xmlns:text:1.0\" xmlns:svg=\"urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0\" office:version=\"1.2\" office:mimetype=\"application/vnd.oasis.opendocument.presentation\"><office:body><office:presentation>"
                + "<draw:page draw:name=\"One\"><draw:frame svg:x=\"2cm\" svg:y=\"2cm\" svg:width=\"20cm\" svg:height=\"3cm\"><draw:text-box><text:p>Sales figures</text:p></draw:text-box></draw:frame></draw:page>"
                + "<draw:page draw:name=\"Two\"><draw:frame svg:x=\"2cm\" svg:y=\"2cm\" svg:width=\"20cm\" svg:height=\"3cm\"><draw:text-box><text:p>Next steps</text:p></draw:text-box></draw:frame></draw:page>"
                + "</office:presentation></office:body></office:document>");
            // UserInstallation points soffice at a profile inside the scratch folder, given as a
            // file URI. --convert-to writes deck.pptx into Folder.
            Run("soffice", "\"-env:UserInstallation=" + new Uri(PathOf("profile")).AbsoluteUri + "\" --headless --convert-to pptx --outdir \"" + Folder + "\" \"" + fodp + "\"");

            DocumentConverterFactory.Convert(PathOf("deck.pptx"), PathOf("deck.pdf"));

            var text = PdfText(PathOf("deck.pdf"));
            Assert.Contains("Sales figures", text);
            Assert.Contains("Next steps", text);
            // Two pages means each slide became its own page.
            Assert.Matches(@"Pages:\s+2\s", PdfInfo(PathOf("deck.pdf")));
        }

        [Fact]
        public void ConvertsXps()
        {
            // An HTML page converted to PDF gives Ghostscript's xpswrite device something to turn
            // into the XPS input.
            DocumentConverterFactory.Convert(WriteText("page.html", "<p>From XPS</p>"), PathOf("page.pdf"));
            Run("gs", "-q -sDEVICE=xpswrite -o \"" + PathOf("page.xps") + "\" \"" + PathOf("page.pdf") + "\"");

            DocumentConverterFactory.Convert(PathOf("page.xps"), PathOf("xps.pdf"));

            // Called for its assertion that the output starts with %PDF-; the text it returns is
            // not used.
            PdfText(PathOf("xps.pdf"));
            Assert.Matches(@"Pages:\s+1\s", PdfInfo(PathOf("xps.pdf")));
            // The XPS holds the text as outlines, so the page is read back by OCR.
            Run("pdftoppm", "-r 150 -png -singlefile \"" + PathOf("xps.pdf") + "\" \"" + PathOf("xps") + "\"");
            Assert.Contains("From XPS", Run("tesseract", "\"" + PathOf("xps.png") + "\" -"));
        }

        [Fact]
        public void ScalesALargeImageDownToThePage()
        {
            using (var bitmap = new Bitmap(1000, 2000))
            {
                bitmap.Save(PathOf("scan.tif"), ImageFormat.Tiff);
            }

            DocumentConverterFactory.Convert(PathOf("scan.tif"), PathOf("scan.pdf"));

            // pdfimages gives the resolution the image is shown at; more than 2000 pixels over the
            // page's height in points (at 72 a point) means it was scaled into the page.
            var pageHeight = double.Parse(Regex.Match(PdfInfo(PathOf("scan.pdf")), @"Page size:\s+[\d.]+ x ([\d.]+)").Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture);
            // The regex finds the pdfimages -list row for the 1000 x 2000 image. It captures the
            // two numbers before the last two columns, which are the x and y resolution in pixels
            // per inch.
            var image = Regex.Match(Run("pdfimages", "-list \"" + PathOf("scan.pdf") + "\""), @"\s1000\s+2000\s.*?\s(\d+)\s+(\d+)\s+\S+\s+\S+\s*$", RegexOptions.Multiline);
            // For an A4 page 841.89 points high, 2000 / 841.89 * 72 is about 171. A resolution
            // above that means the 2000 pixels are shown in less than the page's height.
            Assert.True(int.Parse(image.Groups[1].Value) > 2000 / pageHeight * 72);
            // Equal x and y resolutions mean the image kept its aspect ratio when it was scaled.
            Assert.Equal(image.Groups[1].Value, image.Groups[2].Value);
        }
    }
}
