using System.IO;
using Xunit;
using ZenmeBex.Ocr.Core.Utils;
using ZenmeBex.Ocr.Model;

namespace ZenmeBex.Tests.Ocr
{
    /// <summary>
    /// What TaskProcessor reads: PDF pages with text or with a picture, TIFF and JPEG files, and the
    /// blank pages it drops.
    /// </summary>
    public class InputBranchTests : OcrTestBase
    {
        [Theory]
        [InlineData("scan.PDF", true, ".pdf")]
        [InlineData("scan.tiff", true, ".tiff")]
        [InlineData("photo.JPG", true, ".jpg")]
        [InlineData("letter.docx", false, ".docx")]
        public void AcceptsPdfTiffAndJpegFiles(string name, bool supported, string extension)
        {
            Assert.Equal(supported, TaskUtils.IsFileSupported(name, out var found));
            Assert.Equal(extension, found);
        }

        [Fact]
        public void ReadsAJpegPhotoToText()
        {
            var photo = WriteJpeg("photo.jpg", TextPage("Delivery note 2024"));

            var result = RunDone(new TaskSettings { OutputFormat = OutputFormat.Text, OcrLanguage = "eng" }, photo);

            var file = Assert.Single(result.ResultFiles);
            Assert.EndsWith(".txt", file.Path);
            Assert.Contains("Delivery note 2024", File.ReadAllText(file.Path));
        }

        [Fact]
        public void RendersPdfPagesThatAlreadyHoldText()
        {
            // A PDF that gs printed from PostScript: real text, no picture to extract.
            File.WriteAllText(PathOf("letter.ps"), "%!PS\n/Helvetica findfont 24 scalefont setfont 72 600 moveto (Digital letter body) show showpage\n");
            Run("gs", "-q -dNOPAUSE -dBATCH -dSAFER -sDEVICE=pdfwrite -sOutputFile=\"" + PathOf("letter.pdf") + "\" \"" + PathOf("letter.ps") + "\"");

            var result = RunDone(new TaskSettings { OutputFormat = OutputFormat.SearchablePdf, OcrLanguage = "eng" }, PathOf("letter.pdf"));

            Assert.Contains("Digital letter body", PdfText(Assert.Single(result.ResultFiles).Path));
        }

        [Fact]
        public void DropsBlankPagesWhenAsked()
        {
            var scan = WritePdf("scan.pdf", TextPage("Front"), BlankPage(), TextPage("Back"));

            var result = RunDone(new TaskSettings { OutputFormat = OutputFormat.Pdf, InputEnhancement = new InputEnhancement { RemoveBlankPages = true } }, scan);

            Assert.Equal(2, Assert.Single(result.ResultFiles).Pages);
            Assert.Equal(3, result.ProcessedPages);
        }
    }
}
