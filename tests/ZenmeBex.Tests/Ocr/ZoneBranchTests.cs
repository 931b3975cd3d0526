/*
 * Checks which pages of a three-page scan each OCR zone is read on, and that a barcode zone yields
 * the decoded code rather than text. Each test writes a PDF and runs one task through RunDone. It
 * then reads the single result file's Zones map, which is keyed by zone Id and holds one string
 * per page read.
 */
using System.Collections.Generic;
using Xunit;
using ZenmeBex.Ocr.Model;
using ZXing;

namespace ZenmeBex.Tests.Ocr
{
    /// <summary>
    /// On which pages of a document zones are read, and barcode zones.
    /// </summary>
    public class ZoneBranchTests : OcrTestBase
    {
        [Fact]
        public void ReadsZonesOnThePagesTheirSettingName()
        {
            var scan = WritePdf("scan.pdf", TextPage("Page Alpha"), TextPage("Page Beta"), TextPage("Page Gamma"));
            // All text zones share this one rectangle, so only the page choice differs between
            // them; the band is expected to cover each page's line of text.
            ZoneSettings Title(string id, SettingsPages pages) => new ZoneSettings { Id = id, Type = ZoneType.Text, Pages = pages, CoordX = 0, CoordY = 6, SizeX = 100, SizeY = 7 };

            var result = RunDone(new TaskSettings
            {
                OutputFormat = OutputFormat.Pdf,
                OcrLanguage = "eng",
                ZoneSettings = new List<ZoneSettings>
                {
                    Title("last", SettingsPages.Last),
                    Title("all", SettingsPages.All),
                    new ZoneSettings { Id = "second", Type = ZoneType.Text, Pages = SettingsPages.Predefined, PageNumbers = new List<int> { 2 }, CoordX = 0, CoordY = 6, SizeX = 100, SizeY = 7 }
                }
            }, scan);

            var zones = Assert.Single(result.ResultFiles).Zones;
            Assert.Equal(new[] { "Page Gamma" }, zones["last"]);
            // An All zone yields one entry per page, kept in page order.
            Assert.Equal(new[] { "Page Alpha", "Page Beta", "Page Gamma" }, zones["all"]);
            // PageNumbers counts from 1, so page 2 gives the second page's text.
            Assert.Equal(new[] { "Page Beta" }, zones["second"]);
        }

        [Fact]
        public void ReadsTheBarcodeInABarcodeZone()
        {
            var scan = WritePdf("scan.pdf", BarcodePage(BarcodeFormat.QR_CODE, "ZONE-42"));
            // The 50 by 50 rectangle from the origin is expected to hold the whole QR code on the
            // first page.
            var zone = new ZoneSettings { Id = "code", Type = ZoneType.Barcode, Pages = SettingsPages.First, CoordX = 0, CoordY = 0, SizeX = 50, SizeY = 50 };

            var result = RunDone(new TaskSettings { OutputFormat = OutputFormat.Pdf, OcrLanguage = "eng", ZoneSettings = new List<ZoneSettings> { zone } }, scan);

            Assert.Equal(new[] { "ZONE-42" }, Assert.Single(result.ResultFiles).Zones["code"]);
        }
    }
}
