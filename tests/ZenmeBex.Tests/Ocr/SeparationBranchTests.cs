/*
 * Checks how separation splits a multi-page scan into result files. It also checks which document
 * keeps the barcode page and which barcodes are reported. Each test writes a TIFF or PDF of text
 * and barcode pages, runs it to completion with RunDone, and compares the page counts or barcodes
 * of the result files.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;
using ZenmeBex.Ocr.Model;
using ZXing;

namespace ZenmeBex.Tests.Ocr
{
    /// <summary>
    /// Where the separators split a scan, what the separator page becomes, and which barcodes count.
    /// </summary>
    public class SeparationBranchTests : OcrTestBase
    {
        /// <summary>
        /// Pages are First, barcode, Second. StartDocument makes the barcode page open the second
        /// document, giving [1, 2] with the barcode in document 1. EndDocument makes it close the
        /// first, giving [2, 1] with the barcode in document 0.
        /// </summary>
        [Theory]
        [InlineData(SeparatorPlacement.StartDocument, new[] { 1, 2 }, 1)]
        [InlineData(SeparatorPlacement.EndDocument, new[] { 2, 1 }, 0)]
        public void KeepsTheBarcodePageWhereThePlacementSays(SeparatorPlacement placement, int[] pages, int documentWithBarcode)
        {
            var scan = WriteTiff("batch.tif", TextPage("First"), BarcodePage(BarcodeFormat.CODE_128, "BATCH-7"), TextPage("Second"));

            var result = RunDone(new TaskSettings
            {
                OutputFormat = OutputFormat.Pdf,
                Separation = new SeparationSettings { Type = SeparationType.Barcode, Placement = placement }
            }, scan);

            Assert.Equal(pages, result.ResultFiles.Select(f => f.Pages));
            Assert.Equal("BATCH-7", Assert.Single(result.ResultFiles[documentWithBarcode].Barcodes).Text);
            // 1 - documentWithBarcode picks the other of the two documents, which must report no
            // barcode.
            Assert.Empty(result.ResultFiles[1 - documentWithBarcode].Barcodes);
        }

        [Fact]
        public void SplitsEveryGivenNumberOfPages()
        {
            var scan = WritePdf("scan.pdf", TextPage("1"), TextPage("2"), TextPage("3"), TextPage("4"), TextPage("5"));

            var result = RunDone(new TaskSettings
            {
                OutputFormat = OutputFormat.Pdf,
                Separation = new SeparationSettings { Type = SeparationType.PageCount, PageCount = 2 }
            }, scan);

            // Five pages cut every two pages give 2, 2 and a last document holding the single
            // remaining page.
            Assert.Equal(new[] { 2, 2, 1 }, result.ResultFiles.Select(f => f.Pages));
        }

        [Fact]
        public void KeepsOnlyBarcodesOfTheAskedKindsThatMatchTheRegex()
        {
            // Only the first page passes both filters: NOTE-17 fails the "^INV-" regex, and
            // INV-2002 is CODE_39, not QR.
            var scan = WriteTiff("codes.tif", BarcodePage(BarcodeFormat.QR_CODE, "INV-1001"), BarcodePage(BarcodeFormat.QR_CODE, "NOTE-17"),
                BarcodePage(BarcodeFormat.CODE_39, "INV-2002"));

            var result = RunDone(new TaskSettings
            {
                OutputFormat = OutputFormat.Pdf,
                ExtractBarcodes = true,
                BarcodeSettings = new BarcodeSettings { Types = new List<BarcodeType> { BarcodeType.Qr }, Regex = "^INV-" }
            }, scan);

            // No separation is set, so all three pages land in one file, which must report exactly
            // one barcode.
            var barcode = Assert.Single(Assert.Single(result.ResultFiles).Barcodes);
            Assert.Equal("INV-1001", barcode.Text);
        }
    }
}
