/*
 * Runs scan jobs whose flow's output format is Format.OdPdf through ScanSupport.Run and checks
 * what reaches the target folder: the searchable PDF's text, the split at barcode pages, and a
 * zone read into the metadata. Each test builds its pages as bitmaps. OcrScan writes the user,
 * device and flow rows, lets XeroxScan make a job carrying their ids and the job value customer,
 * and then puts the PDF of those pages into the job folder. PdfText reads the delivered PDF's text
 * back, so an assertion on a phrase passes only if OCR recognised that phrase on the rendered
 * page.
 */
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;
using ZenmeBex.Contracts.Dto;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Dao;
using ZenmeBex.Tests.Ocr;
using ZenmeBex.Web.Controllers;
using ZenmeBex.Web.Models;
using ZXing;
using static ZenmeBex.Tests.ScanBackend.ScanSupport;

namespace ZenmeBex.Tests.ScanBackend
{
    /// <summary>
    /// Scan jobs whose flow asks for ZenmeBex OCR: ScanProcessor hands the scan to the OCR pool, which
    /// runs it through OcrEngineFactory and the OCR core (017), and delivers the result to a folder.
    /// </summary>
    [Collection("Database")]
    public class OcrScanJobTests : OcrTestBase
    {
        [Fact]
        public void AXeroxScanIsDeliveredToAFolderAsASearchablePdf()
        {
            var target = NewDirectory("folder");
            // The page texts split over two pages must all come back. The template [customer]
            // names the single PDF after the job value.
            var scan = OcrScan(OcrOutput("[customer]"), target, null, TextPage("Quarterly invoice", "Total amount 4711"), TextPage("Payment within thirty days"));

            ScanSupport.Run(scan, ScanSupport.Config());

            Assert.Equal(new[] { "acme.pdf" }, Names(target));
            var text = PdfText(Path.Combine(target, "acme.pdf"));
            Assert.Contains("Quarterly invoice", text);
            Assert.Contains("Total amount 4711", text);
            Assert.Contains("Payment within thirty days", text);
        }

        [Fact]
        public void AScanIsSeparatedAtItsBarcodePages()
        {
            var target = NewDirectory("folder");
            var separation = new SeparationSettings { Separation = SeparateMode.Barcode, Barcode = BarcodeType.QRCode, RemovePageWithBarcode = true };
            // Five pages go in. Each QR page opens a new document and, because
            // RemovePageWithBarcode is set, is dropped from it. That leaves one page in the first
            // document and two in the second, and the template puts each barcode value into the
            // file name.
            var scan = OcrScan(OcrOutput("letter_[barcode]", MetadataTypes.Json), target, flow => flow.SeparationSettingsJson = JsonConvert.SerializeObject(separation),
                BarcodePage(BarcodeFormat.QR_CODE, "CUSTOMER-0815"), TextPage("First letter"),
                BarcodePage(BarcodeFormat.QR_CODE, "CUSTOMER-4711"), TextPage("Second letter"), TextPage("Second letter, page two"));

            ScanSupport.Run(scan, ScanSupport.Config());

            Assert.Equal(new[] { "letter_CUSTOMER-0815.json", "letter_CUSTOMER-0815.pdf", "letter_CUSTOMER-4711.json", "letter_CUSTOMER-4711.pdf" }, Names(target));
            var first = PdfText(Path.Combine(target, "letter_CUSTOMER-0815.pdf"));
            Assert.Contains("First letter", first);
            Assert.DoesNotContain("Second letter", first);
            Assert.Contains("Second letter, page two", PdfText(Path.Combine(target, "letter_CUSTOMER-4711.pdf")));
            // The barcode page is left out; its barcode goes into the document's metadata.
            var metadata = JObject.Parse(File.ReadAllText(Path.Combine(target, "letter_CUSTOMER-4711.json")));
            // number_of_pages counts only the pages left after the barcode page was removed:
            // Second letter and its page two.
            Assert.Equal("2", (string)metadata["number_of_pages"]);
            Assert.Equal("CUSTOMER-4711", (string)metadata["barcodes"][0]["Value"]);
            Assert.Equal("QRCode", (string)metadata["barcodes"][0]["Type"]);
        }

        [Fact]
        public void AZoneIsReadIntoTheMetadata()
        {
            var target = NewDirectory("folder");
            // The second line of the first page, 0.9 to 1.2 inch from the top of 6.5 inches, left half,
            // saved in the zonal OCR editor.
            var zones = new List<OcrZone> { new OcrZone { Name = "invoice", Type = OcrZoneType.String, Page = -1, Left = 0, Top = 13, Width = 100, Height = 6, Filter = @"\d+" } };
            // The callback stores the zones through ZonalOcrController.Save, the editor's save
            // action, using a context of its own. The \d+ filter keeps only the digits, so the
            // line Invoice number 4711 yields 4711.
            var scan = OcrScan(OcrOutput("[customer]", MetadataTypes.Csv), target,
                flow => new ZonalOcrController(new ScanFlowRepository(new ZenmeBexDbContext())).Save(new ZonalOcrViewModel { Flow = flow.Id, ZoneDefinition = JsonConvert.SerializeObject(zones) }),
                TextPage("ACME Corporation", "Invoice number 4711", "Total 99.50"));

            ScanSupport.Run(scan, ScanSupport.Config());

            Assert.Equal(new[] { "acme.csv", "acme.pdf" }, Names(target));
            var csv = File.ReadAllLines(Path.Combine(target, "acme.csv"));
            // The zone's value and the job value both land in the CSV as name,value lines.
            Assert.Contains("invoice,4711", csv);
            Assert.Contains("customer,acme", csv);
        }

        /// <summary>
        /// Format.OdPdf is the format OcrEngineFactory maps to the ZenmeBex OCR engine. Metadata
        /// stays off unless a test asks for a type.
        /// </summary>
        private static OutputSettings OcrOutput(string filename, MetadataTypes metadata = MetadataTypes.None)
        {
            return new OutputSettings { Format = Format.OdPdf, Filename = filename, Metadata = metadata };
        }

        /// <summary>
        /// A Xerox job (customer "acme") whose scan is the PDF of the pages, for a flow to the folder.
        /// </summary>
        private string OcrScan(OutputSettings output, string target, System.Action<ScanFlow> settings, params System.Drawing.Bitmap[] pages)
        {
            string scan;
            using (var db = new ZenmeBexDbContext())
            {
                var user = NewUser(db, "olga");
                var device = NewDevice(db, "10.0.2.11");
                var flow = NewFlow(db, output, ScanSupport.Folder(target));
                // The callback runs after NewFlow, so it can change or use the flow. SaveChanges
                // then writes any change it made to the tracked flow entity.
                if (settings != null)
                {
                    settings(flow);
                    db.SaveChanges();
                }
                scan = XeroxScan(Ids(user, device, flow, "customer", "acme"), "scan.pdf");
            }
            // This runs after the context is disposed. It overwrites the job's scan.pdf, if one is
            // there, with the PDF rendered from the given pages.
            File.Copy(WritePdf("scan.pdf", pages), Path.Combine(Path.GetDirectoryName(scan), "scan.pdf"), true);
            return scan;
        }
    }
}
