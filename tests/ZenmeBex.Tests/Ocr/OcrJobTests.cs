using System.Collections.Generic;
using System.Linq;
using Xunit;
using ZenmeBex.Ocr.Model;
using ZXing;

namespace ZenmeBex.Tests.Ocr
{
    /// <summary>
    /// The OCR jobs of the newer scan path (001's OcrEngineFactory hands a scan to TaskManager, which
    /// runs TaskProcessor): searchable PDF, separation at a barcode page and at a blank page, and zonal
    /// OCR into metadata.
    /// </summary>
    public class OcrJobTests : OcrTestBase
    {
        [Fact]
        public void MakesAScannedPdfSearchable()
        {
            var scan = WritePdf("scan.pdf", TextPage("Quarterly invoice", "Total amount 4711"), TextPage("Payment within thirty days"));

            var result = RunDone(new TaskSettings { OutputFormat = OutputFormat.SearchablePdf, OcrLanguage = "eng" }, scan);

            var file = Assert.Single(result.ResultFiles);
            Assert.Equal(2, file.Pages);
            Assert.Equal(2, result.ProcessedPages);
            var text = PdfText(file.Path);
            Assert.Contains("Quarterly invoice", text);
            Assert.Contains("Total amount 4711", text);
            Assert.Contains("Payment within thirty days", text);
        }

        [Fact]
        public void SeparatesAMultiPageTiffAtItsBarcodePage()
        {
            var scan = WriteTiff("batch.tif", TextPage("First letter"), BarcodePage(BarcodeFormat.QR_CODE, "CUSTOMER-0815"),
                TextPage("Second letter"), TextPage("Second letter, page two"));

            var result = RunDone(new TaskSettings
            {
                OutputFormat = OutputFormat.Pdf,
                Separation = new SeparationSettings { Type = SeparationType.Barcode, DeletePage = true }
            }, scan);

            Assert.Equal(new[] { 1, 2 }, result.ResultFiles.Select(f => f.Pages));
            Assert.Empty(result.ResultFiles[0].Barcodes);
            var barcode = Assert.Single(result.ResultFiles[1].Barcodes);
            Assert.Equal("CUSTOMER-0815", barcode.Text);
            Assert.Equal(BarcodeType.Qr, barcode.Type);
            Assert.Equal(4, result.ProcessedPages);
        }

        [Fact]
        public void SeparatesAScanAtItsBlankPage()
        {
            var scan = WritePdf("batch.pdf", TextPage("First letter"), TextPage("First letter, page two"), BlankPage(), TextPage("Second letter"));

            var result = RunDone(new TaskSettings
            {
                OutputFormat = OutputFormat.SearchablePdf,
                OcrLanguage = "eng",
                Separation = new SeparationSettings { Type = SeparationType.BlankPage, DeletePage = true }
            }, scan);

            Assert.Equal(new[] { 2, 1 }, result.ResultFiles.Select(f => f.Pages));
            Assert.Contains("First letter, page two", PdfText(result.ResultFiles[0].Path));
            Assert.DoesNotContain("Second letter", PdfText(result.ResultFiles[0].Path));
            Assert.Contains("Second letter", PdfText(result.ResultFiles[1].Path));
        }

        [Fact]
        public void ReadsAZoneIntoTheResultMetadata()
        {
            // The second line of the page, 0.9 to 1.2 inch from the top of 6.5 inches, left half.
            var scan = WritePdf("invoice.pdf", TextPage("ACME Corporation", "Invoice number 4711", "Total 99.50"));
            var zone = new ZoneSettings { Id = "invoice", Type = ZoneType.Text, Pages = SettingsPages.First, CoordX = 0, CoordY = 13, SizeX = 100, SizeY = 6, Regex = @"\d+" };

            var result = RunDone(new TaskSettings { OutputFormat = OutputFormat.Pdf, OcrLanguage = "eng", ZoneSettings = new List<ZoneSettings> { zone } }, scan);

            var file = Assert.Single(result.ResultFiles);
            Assert.Equal(new[] { "4711" }, file.Zones["invoice"]);
        }
    }
}
