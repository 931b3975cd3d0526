/*
 * Tests ScanProcessor's job handling one part at a time: which parser reads each vendor's job
 * files, how delivered files are named, the metadata file in CSV, XML and JSON, report
 * destinations, and what happens around the primary destination. Each class builds its own user,
 * device and flow in the test database and runs a job with ScanSupport.Run. Job files are written
 * after the rows so they can carry the rows' ids. Results are read from the directories the flows
 * deliver to, or from the store table and the SMTP sink. Within each class, every device gets its
 * own IP from a host number the test supplies.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Contracts.Dto;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Enums;
using ZenmeBex.Dao;
using ZenmeBex.ScanBackend;
using static ZenmeBex.Tests.ScanBackend.ScanSupport;

namespace ZenmeBex.Tests.ScanBackend
{
    /// <summary>
    /// Each vendor's job files reach the parser that reads them.
    /// </summary>
    [Collection("Database")]
    public class DescriptorParserSelectionTests
    {
        /// <summary>
        /// The kmcf job names only its session, so the session's parameter file is written into
        /// this folder under the temp path for the run to find.
        /// </summary>
        private static readonly string Sessions = Path.Combine(Path.GetTempPath(), "zenmebex\\sessions");

        [Theory]
        [InlineData("json", 21)]
        [InlineData("kyo", 22)]
        [InlineData("kmcf", 23)]
        [InlineData("lexmark", 24)]
        public void AJobIsReadByItsVendorsParser(string kind, int host)
        {
            var target = NewDirectory("folder");
            var job = NewDirectory(kind);
            string path, expected;
            using (var db = new ZenmeBexDbContext())
            {
                var user = NewUser(db, "vera");
                // Each case uses its own host number, 21 to 24, so no two cases give their devices
                // the same address.
                var ip = "10.0.1." + host;
                var device = NewDevice(db, ip);
                var flow = NewFlow(db, PdfOutput("[customer]_[user_login]_[device_name]"), Folder(target));
                var ids = Ids(user, device, flow, "customer", kind);
                // Each kind writes the job file its parser reads. The customer is set to the
                // kind's name, so the delivered file name shows which case ran.
                switch (kind)
                {
                    case "json":
                        // Mail-to-scan and mobile jobs: a flat map, the device by its IP.
                        ids.Remove("deviceID");
                        // The device is then known by its IP alone. The expected name still holds
                        // the device name, so the parser must look the device up by that IP.
                        ids["deviceIp"] = ip;
                        path = Path.Combine(job, "job.json");
                        File.WriteAllText(path, JsonConvert.SerializeObject(ids));
                        break;
                    case "kyo":
                    case "lexmark":
                        // Both take the same flat JSON map with Separate set to false; only the
                        // file name, info.kyo or lexmark.json, differs.
                        ids["Separate"] = "false";
                        path = Path.Combine(job, kind == "kyo" ? "info.kyo" : "lexmark.json");
                        File.WriteAllText(path, JsonConvert.SerializeObject(ids));
                        break;
                    default:
                        // Konica Minolta: the job XML names session, job, user and flow ("F" + id);
                        // the session's parameter file gives the device IP and the rest.
                        var session = Guid.NewGuid().ToString("N");
                        Directory.CreateDirectory(Sessions);
                        // The file name joins the session ID with -7, the JobID written into the
                        // XML below. The file carries the device IP and the customer value.
                        File.WriteAllText(Path.Combine(Sessions, session + "-7.json"), JsonConvert.SerializeObject(new Dictionary<string, string> { { "DeviceIP", ip }, { "customer", kind } }));
                        path = Path.Combine(job, "scan01_2.kmcf");
                        // The XML names the user by login and the flow as F plus its id.
                        new XElement("Job",
                            new XElement("Session", new XElement("ID", session)),
                            new XElement("JobInformation", new XElement("BasicInformation", new XElement("JobID", "7"))),
                            new XElement("User", new XElement("Name", user.Login())),
                            new XElement("JobTicket", new XElement("ID", "F" + flow.Id))).Save(path);
                        break;
                }
                // Every kind shares one scan, the fixed Pdf, in its job folder.
                File.WriteAllBytes(Path.Combine(job, "scan.pdf"), Pdf);
                expected = $"{kind}_{user.Login()}_MFP {ip}.pdf";
            }

            Run(path, ScanSupport.Config());

            // The name shows that user, device, flow and the job's own values were all read.
            Assert.Equal(new[] { expected }, Names(target));
        }
    }

    /// <summary>
    /// How ScanProcessor names the delivered files.
    /// </summary>
    [Collection("Database")]
    public class ScanFileNameTests
    {
        /// <summary>
        /// Makes a job from the given file names, delivers it with the template to a fresh folder,
        /// and returns the names found there.
        /// </summary>
        private static string[] Deliver(string template, params string[] files)
        {
            var target = NewDirectory("folder");
            string scan;
            using (var db = new ZenmeBexDbContext())
            {
                var user = NewUser(db, "nina");
                // Gives each test in this class its own IP: 11 for no template and one file, 22
                // for [customer] with two files, and 21 for [customer] with one.
                var device = NewDevice(db, "10.0.2." + (files.Length + (template == null ? 10 : 20)));
                var flow = NewFlow(db, PdfOutput(template), Folder(target));
                scan = XeroxScan(Ids(user, device, flow, "customer", "acme"), files);
            }
            Run(scan, ScanSupport.Config());
            return Names(target);
        }

        [Fact]
        public void WithoutATemplateTheFileIsCalledOutput()
        {
            Assert.Equal(new[] { "output.pdf" }, Deliver(null, "a.pdf"));
        }

        [Fact]
        public void SeveralFilesOfTheOutputFormatAreNumbered()
        {
            // Two PDFs under one template get _1 and _2 after the resolved name.
            Assert.Equal(new[] { "acme_1.pdf", "acme_2.pdf" }, Deliver("[customer]", "a.pdf", "b.pdf"));
        }

        [Fact]
        public void WhenNoFileHasTheOutputFormatEveryInputGoesUnderItsOwnName()
        {
            // With a PDF output format and only a TIFF in the job, no file matches. The TIFF keeps
            // its name, and odScan.xst from the job is delivered beside it.
            Assert.Equal(new[] { "odScan.xst", "page.tif" }, Deliver("[customer]", "page.tif"));
        }
    }

    /// <summary>
    /// The metadata file beside each delivered document, in each format.
    /// </summary>
    [Collection("Database")]
    public class ScanMetadataTests
    {
        [Theory]
        [InlineData(MetadataTypes.Csv, "csv", 31)]
        [InlineData(MetadataTypes.Xml, "xml", 32)]
        [InlineData(MetadataTypes.Json, "json", 33)]
        public void TheMetadataFileHoldsTheJobValuesUserAndDevice(MetadataTypes type, string extension, int host)
        {
            var target = NewDirectory("folder");
            string scan, login;
            using (var db = new ZenmeBexDbContext())
            {
                var user = NewUser(db, "mia");
                login = user.Login();
                var device = NewDevice(db, "10.0.3." + host);
                var flow = NewFlow(db, PdfOutput("doc", type), Folder(target));
                // R&D contains an ampersand, which XML must escape. Every format must give the
                // same text back once parsed.
                scan = XeroxScan(Ids(user, device, flow, "customer", "R&D"), "scan.pdf");
            }

            Run(scan, ScanSupport.Config());

            // The expected names are sorted because Assert.Equal compares the sequences in order;
            // for xml this puts doc.pdf ahead of doc.xml.
            Assert.Equal(new[] { "doc." + extension, "doc.pdf" }.OrderBy(e => e), Names(target));
            var text = File.ReadAllText(Path.Combine(target, "doc." + extension));
            IDictionary<string, string> values;
            switch (type)
            {
                case MetadataTypes.Csv:
                    // Each line is split at commas into a name and a value, so every line needs a
                    // comma, and ToDictionary would throw on a repeated name.
                    values = text.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).Select(e => e.Split(',')).ToDictionary(e => e[0], e => e[1]);
                    break;
                case MetadataTypes.Xml:
                    var root = XElement.Parse(text);
                    // The XML root is zenmebex, and each value is a child element named after its
                    // key.
                    Assert.Equal("zenmebex", root.Name.LocalName);
                    values = root.Elements().ToDictionary(e => e.Name.LocalName, e => e.Value);
                    break;
                default:
                    values = JObject.Parse(text).Properties().ToDictionary(e => e.Name, e => (string)e.Value);
                    break;
            }
            Assert.Equal("R&D", values["customer"]);
            Assert.Equal(login, values["userLogin"]);
            Assert.Equal("10.0.3." + host, values["deviceIp"]);
            // processTime is checked only for presence, as its value changes with each run.
            Assert.True(values.ContainsKey("processTime"));
        }
    }

    /// <summary>
    /// Report destinations: after the delivery a report goes to each destination that asks for
    /// one.
    /// </summary>
    [Collection("Database")]
    public class ScanReportTests
    {
        /// <summary>
        /// Delivers the files with the report destination as the flow's secondary destination and
        /// returns the target folder. The host number sets the device IP.
        /// </summary>
        private static string Deliver(SecondaryDestination report, int host, params string[] files)
        {
            var target = NewDirectory("folder");
            string scan;
            using (var db = new ZenmeBexDbContext())
            {
                var user = NewUser(db, "rita");
                var device = NewDevice(db, "10.0.4." + host);
                var flow = NewFlow(db, PdfOutput("[customer]"), Folder(target), report);
                scan = XeroxScan(Ids(user, device, flow, "customer", "acme"), files);
            }
            Run(scan, ScanSupport.Config());
            return target;
        }

        [Fact]
        public void AnOverallJsonReportListsEveryFileAndItsDelivery()
        {
            var reports = NewDirectory("reports");
            // Overall with JSON gives one report.json for the whole job, covering both files.
            Deliver(new SecondaryDestination { Destination = Folder(reports), DeliverReport = true, DeliverAlways = true, Overall = true, Format = ReportFormat.Json }, 11, "a.pdf", "b.pdf");

            Assert.Equal(new[] { "report.json" }, Names(reports));
            var report = JObject.Parse(File.ReadAllText(Path.Combine(reports, "report.json")));
            Assert.Equal("MFP 10.0.4.11", (string)report["DeviceName"]);
            // The file names are sorted before the comparison, so the order of the entries in
            // Reports does not matter.
            var files = report["Reports"].Select(e => (string)e["Filename"]).OrderBy(e => e).ToArray();
            Assert.Equal(new[] { "acme_1.pdf", "acme_2.pdf" }, files);
            // Each file's first delivery report must carry the int value of ReportStatus.Ok.
            Assert.All(report["Reports"], e => Assert.Equal((int)ReportStatus.Ok, (int)e["DeliveryReports"][0]["Status"]));
        }

        [Fact]
        public void AnXmlReportIsMadePerFile()
        {
            var reports = NewDirectory("reports");
            // Without Overall, a report is made per file and named after the delivered document,
            // so acme.pdf gives acme.xml.
            Deliver(new SecondaryDestination { Destination = Folder(reports), DeliverReport = true, DeliverAlways = true, Format = ReportFormat.Xml }, 12, "a.pdf");

            Assert.Equal(new[] { "acme.xml" }, Names(reports));
            var report = XElement.Load(Path.Combine(reports, "acme.xml"));
            Assert.Equal("acme.pdf", report.Element("Reports").Element("Filename").Value);
        }

        [Fact]
        public void ACustomReportFillsItsTemplates()
        {
            var reports = NewDirectory("reports");
            // There are three nested templates: the report, each file filling [files], and each
            // destination filling [destinations].
            var custom = new CustomReport { Report = "[flow_name]: [files_count] file(s), [status]\n[files]", File = "[file_name] [status]\n[destinations]", Destination = "  [name]: [status]" };
            Deliver(new SecondaryDestination { Destination = Folder(reports), DeliverReport = true, DeliverAlways = true, Overall = true, Format = ReportFormat.Custom, CustomFormat = JsonConvert.SerializeObject(custom) }, 13, "a.pdf");

            var name = Assert.Single(Names(reports));
            var text = File.ReadAllText(Path.Combine(reports, name));
            // The flow's name comes from NewFlow and is not asserted, so the check starts at the
            // colon: one file, status Ok.
            Assert.Contains(": 1 file(s), Ok", text);
            Assert.Contains("acme.pdf Ok", text);
        }

        [Fact]
        public void AReportForFailuresOnlyIsNotSentWhenAllWasDelivered()
        {
            var reports = NewDirectory("reports");
            // With DeliverAlways false the report is for failures only, and the folder delivery
            // here succeeds.
            var target = Deliver(new SecondaryDestination { Destination = Folder(reports), DeliverReport = true, DeliverAlways = false, Overall = true, Format = ReportFormat.Json }, 14, "a.pdf");

            Assert.Equal(new[] { "acme.pdf" }, Names(target));
            Assert.Empty(Names(reports));
        }
    }

    /// <summary>
    /// What happens around the primary destination: destinations that always get a copy, the
    /// connection string made from the job's values, and the backup to the ZenmeBex store.
    /// </summary>
    [Collection("Database")]
    public class ScanDeliveryTests
    {
        [Fact]
        public void TheTargetIsMadeFromTheJobValuesAndAnAlwaysDestinationGetsACopy()
        {
            var root = NewDirectory("folders");
            var always = NewDirectory("always");
            string scan;
            using (var db = new ZenmeBexDbContext())
            {
                var user = NewUser(db, "gus");
                var device = NewDevice(db, "10.0.5.11");
                // Placeholders in the folder path are filled from the job, so the files land under
                // the root, then the customer value, then the current year.
                var primary = Folder(Path.Combine(root, "[customer]", "[current_year]"));
                // DeliverAlways gives this secondary destination a copy even though the primary
                // succeeded.
                var flow = NewFlow(db, PdfOutput("[customer]"), primary, new SecondaryDestination { Destination = Folder(always), DeliverAlways = true });
                scan = XeroxScan(Ids(user, device, flow, "customer", "acme"), "a.pdf", "b.pdf");
            }

            Run(scan, ScanSupport.Config());

            // Both numbered files reach the resolved folder and the always destination alike.
            Assert.Equal(new[] { "acme_1.pdf", "acme_2.pdf" }, Names(Path.Combine(root, "acme", DateTime.Now.ToString("yyyy"))));
            Assert.Equal(new[] { "acme_1.pdf", "acme_2.pdf" }, Names(always));
        }

        [Fact]
        public void WhenTheFallbackFailsTooTheScanIsKeptInTheStoreAndUserAndAdministratorAreTold()
        {
            using (var smtp = new SmtpSink())
            {
                var store = NewDirectory("store");
                string scan;
                long userId;
                using (var db = new ZenmeBexDbContext())
                {
                    var user = NewUser(db, "bob", "bob@example.test");
                    userId = user.Id;
                    var device = NewDevice(db, "10.0.5.12");
                    var broken = new Destination { Name = "Home folder", Type = DestinationTypes.Folder, ConnectionString = "{}" };
                    var brokenFallback = new Destination { Name = "Other home folder", Type = DestinationTypes.Folder, ConnectionString = "{}" };
                    // Primary and fallback both have empty connection strings, so neither can
                    // connect and the scan goes to the store passed to Run.
                    var flow = NewFlow(db, PdfOutput("[customer]"), broken, new SecondaryDestination { Destination = brokenFallback });
                    scan = XeroxScan(Ids(user, device, flow, "customer", "acme"), "a.pdf");
                }

                // Config(smtp) lets both failure mails reach the sink: one for the administrator
                // and one for the user.
                Run(scan, ScanSupport.Config(smtp), store);

                string code;
                using (var db = new ZenmeBexDbContext())
                {
                    // The user's stored row gives the code that names the scan's folder in the
                    // store.
                    code = new Scan2ZenmeBexRepository(db).All().Single(e => e.User.Id == userId).Path;
                }
                Assert.Equal(new[] { "acme.pdf" }, Names(Path.Combine(store, code)));
                var mails = smtp.Messages;
                Assert.Equal(2, mails.Count);
                Assert.Contains(mails, e => e.Contains("To: admin@example.test") && e.Contains("ZenmeBex cannot deliver scan."));
                Assert.Contains(mails, e => e.Contains("To: bob@example.test") && e.Contains("ZenmeBex cannot deliver your scan."));
            }
        }

        [Fact]
        public void AnAttachmentOverTheLimitIsStoredAndOnlyTheLinkIsMailed()
        {
            using (var smtp = new SmtpSink())
            {
                var store = NewDirectory("store");
                string scan;
                long userId;
                using (var db = new ZenmeBexDbContext())
                {
                    var user = NewUser(db, "lia", "lia@example.test");
                    userId = user.Id;
                    var device = NewDevice(db, "10.0.5.13");
                    // LimitAttachment is set low enough that the test PDF exceeds it.
                    var mail = new Destination { Name = "Mail", Type = DestinationTypes.Email, ConnectionString = JsonConvert.SerializeObject(new SmtpConfiguration { Server = "127.0.0.1", Port = smtp.Port, Sender = "scan@example.test", LimitAttachment = 0.00001m }) };
                    var flow = NewFlow(db, PdfOutput("[customer]"), mail);
                    scan = XeroxScan(Ids(user, device, flow, "customer", "acme"), "a.pdf");
                }

                // Config() is enough here: the mail goes through the destination's own SMTP server
                // and port.
                Run(scan, ScanSupport.Config(), store);

                string code;
                using (var db = new ZenmeBexDbContext())
                {
                    code = new Scan2ZenmeBexRepository(db).All().Single(e => e.User.Id == userId).Path;
                }
                Assert.Equal(new[] { "acme.pdf" }, Names(Path.Combine(store, code)));
                var message = Assert.Single(smtp.Messages);
                Assert.Contains("To: lia@example.test", message);
                Assert.Contains("Subject: ZenmeBex Scan: too big attachment(s)", message);
                // The link ends with the store code. This test sets no LocalDns, and the asserted
                // host part is 127.0.0.1.
                Assert.Contains("127.0.0.1/download/" + code, message);
                // The message must have no attachment part; the header is matched
                // case-insensitively.
                Assert.DoesNotContain("content-disposition: attachment", message.ToLowerInvariant());
            }
        }
    }
}
