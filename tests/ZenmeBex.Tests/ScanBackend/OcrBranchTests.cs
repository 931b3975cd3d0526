using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Xunit;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Dao;
using ZenmeBex.ScanBackend;
using ZenmeBex.Tests.Ocr;
using static ZenmeBex.Tests.ScanBackend.ScanSupport;

namespace ZenmeBex.Tests.ScanBackend
{
    /// <summary>
    /// The branches of 001's OCR path: the engine OcrEngineFactory picks by the output format, the
    /// OCR pool's slots and result, and the ABBYY engine, which has no licence here.
    /// </summary>
    [Collection("Database")]
    public class OcrBranchTests : OcrTestBase
    {
        [Theory]
        [InlineData(Format.OdPdf, "ZenmeBexOcrEngineFacade")]
        [InlineData(Format.OdWord, "ZenmeBexOcrEngineFacade")]
        [InlineData(Format.Word, "AbbyyOcrEngineFacade")]
        [InlineData(Format.PdfA, "AbbyyOcrEngineFacade")]
        public void TheFactoryPicksTheEngineByTheOutputFormat(Format format, string engine)
        {
            Assert.Equal(engine, OcrEngineFactory.CreateEngine(Request(format)).GetType().Name);
        }

        [Fact]
        public void AFailedJobFreesItsPoolSlotAndTheNextJobGetsItsDocument()
        {
            var scan = WritePdf("scan.pdf", TextPage("Quarterly invoice"), TextPage("Payment within thirty days"));

            // The pool has two slots: had a failed job kept its slot, the third would wait for ever.
            var job = Task.Run(() =>
            {
                for (var i = 0; i < 3; i++)
                {
                    Assert.Throws<COMException>(() => OcrPool.AddJob(Request(Format.Word)));
                }
                return OcrPool.AddJob(Request(Format.OdPdf, scan));
            });

            Assert.True(job.Wait(TimeSpan.FromMinutes(3)), "The pool did not run the job");
            var block = Assert.Single(job.Result);
            Assert.Equal("scan.pdf", block.Filename);
            Assert.Equal(2, block.Report.Pages);
            Assert.Equal("acme", block.Metadata["customer"]);
            Assert.Contains("Payment within thirty days", PdfText(block.FilePath));
        }

        [Fact]
        public void TheAbbyyEngineHasNoLicenceSoAnAbbyyScanIsNotDelivered()
        {
            Assert.False(OCREngine.LoadStaticInfo());
            Assert.False(OCREngine.HasActiveSerialNumber("SN-0001"));
            Assert.False(OCREngine.IsIcrEnabled());

            var target = NewDirectory("folder");
            string scan;
            using (var db = new ZenmeBexDbContext())
            {
                var user = NewUser(db, "abby");
                var device = NewDevice(db, "10.0.2.21");
                var flow = NewFlow(db, new OutputSettings { Format = Format.Word, Filename = "[customer]" }, ScanSupport.Folder(target));
                scan = XeroxScan(Ids(user, device, flow, "customer", "acme"), "scan.pdf");
            }

            var error = Assert.Throws<COMException>(() => ScanSupport.Run(scan, ScanSupport.Config()));

            Assert.Contains("No activated FineReader Engine licence", error.Message);
            Assert.Empty(Names(target));
        }

        /// <summary>
        /// An OCR request as ScanProcessor makes it, for a flow with the output format; the scan was
        /// made for customer "acme" and is named "scan".
        /// </summary>
        private OcrRequest Request(Format format, params string[] files)
        {
            var flow = new ScanFlow { Name = "Flow", OutputJson = JsonConvert.SerializeObject(new OutputSettings { Format = format }) };
            return new OcrRequest
            {
                Descriptor = new Descriptor { Flow = flow, User = User.Empty, Device = new Device(), Parameters = new Dictionary<string, string> { { "customer", "acme" } } },
                Files = files,
                TemporaryPath = PathOf("tmp"),
                Filename = "scan",
                Config = new Config()
            };
        }
    }
}
