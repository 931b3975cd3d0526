/*
 * Tests DocumentConverterFactory.Convert on the common inputs: a Word document, a spreadsheet, an
 * image and an HTML page. Each input is made in the scratch folder, converted to PDF, and checked
 * with pdftotext, pdfinfo or pdfimages. The Word and Excel inputs are minimal Office Open XML
 * packages written part by part, so no sample files are needed.
 */
using System.Drawing;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Drawing.Imaging;
using Xunit;
using ZenmeBex.Converter;

namespace ZenmeBex.Tests.Converter
{
    /// <summary>
    /// Documents printed from a connector are converted to PDF by DocumentConverterFactory.Convert.
    /// </summary>
    public class DocumentConverterTests : ConverterTestBase
    {
        [Fact]
        public void ConvertsAWordDocumentToPdf()
        {
            DocumentConverterFactory.Convert(WriteDocx("report.docx", "Quarterly report"), PathOf("report.pdf"));

            Assert.Contains("Quarterly report", PdfText(PathOf("report.pdf")));
        }

        [Fact]
        public void ConvertsASpreadsheetToPdf()
        {
            // This is the smallest package the test gives a spreadsheet reader. It holds the
            // content types, the package's link to the workbook, the workbook naming one sheet,
            // the workbook's link to the sheet, and the sheet itself, with the inline string
            // "Apples" in A1 and the number 42 in B1.
            var xlsx = WriteOoxml("stock.xlsx",
                "[Content_Types].xml", "<Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\"><Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/><Default Extension=\"xml\" ContentType=\"application/xml\"/><Override PartName=\"/xl/workbook.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml\"/><Override PartName=\"/xl/worksheets/sheet1.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml\"/></Types>",
                "_rels/.rels", "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument\" Target=\"xl/workbook.xml\"/></Relationships>",
                "xl/workbook.xml", "<workbook xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\"><sheets><sheet name=\"Stock\" sheetId=\"1\" r:id=\"rId1\"/></sheets></workbook>",
                "xl/_rels/workbook.xml.rels", "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/worksheet\" Target=\"worksheets/sheet1.xml\"/></Relationships>",
                "xl/worksheets/sheet1.xml", "<worksheet xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\"><sheetData><row r=\"1\"><c r=\"A1\" t=\"inlineStr\"><is><t>Apples</t></is></c><c r=\"B1\"><v>42</v></c></row></sheetData></worksheet>");

            DocumentConverterFactory.Convert(xlsx, PathOf("stock.pdf"));

            var text = PdfText(PathOf("stock.pdf"));
            Assert.Contains("Apples", text);
            Assert.Contains("42", text);
        }

        [Fact]
        public void ConvertsAnImageToOneLandscapePage()
        {
            using (var bitmap = new Bitmap(300, 200))
            {
                bitmap.Save(PathOf("photo.png"), ImageFormat.Png);
            }

            DocumentConverterFactory.Convert(PathOf("photo.png"), PathOf("photo.pdf"));

            // Called only for its check that the output starts with %PDF-.
            PdfText(PathOf("photo.pdf"));
            // [\s\S]* lets the match run over line breaks from the page count down to the page
            // size, whose two numbers are width and height in points.
            var size = Regex.Match(PdfInfo(PathOf("photo.pdf")), @"Pages:\s+1\s[\s\S]*Page size:\s+([\d.]+) x ([\d.]+)");
            // A 300 x 200 image is wider than it is tall, so the page must be landscape. The
            // numbers are parsed with the invariant culture so that the decimal point reads
            // correctly under any locale.
            Assert.True(double.Parse(size.Groups[1].Value, CultureInfo.InvariantCulture) > double.Parse(size.Groups[2].Value, CultureInfo.InvariantCulture));
            // The image must be embedded at its own 300 x 200 pixels.
            Assert.Matches(@"\s300\s+200\s", Run("pdfimages", "-list \"" + PathOf("photo.pdf") + "\""));
        }

        [Fact]
        public void ConvertsAnHtmlPageToPdf()
        {
            var html = WriteText("page.html", "<html><body><h1>Opening hours</h1><p>Monday to Friday</p></body></html>");

            DocumentConverterFactory.Convert(html, PathOf("page.pdf"));

            var text = PdfText(PathOf("page.pdf"));
            Assert.Contains("Opening hours", text);
            Assert.Contains("Monday to Friday", text);
        }
    }
}
