/*
 * Runs whole scan jobs through ScanSupport.Run and checks what arrives at each kind of
 * destination: a folder, an FTP server, an SMTP sink, the ZenmeBex store and the Dropbox stub,
 * plus an HP job and a primary destination that falls back. Each test first writes the user,
 * device and flow rows inside one ZenmeBexDbContext and creates the job files with the ids of
 * those rows. Only after that context is closed does it run the job. The delivered PDF is compared
 * byte for byte with Pdf, so these PDF flows must pass the scan through unchanged, and the
 * metadata files are checked for the job value, user and device.
 */
using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Xunit;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Dao;
using static ZenmeBex.Tests.ScanBackend.ScanSupport;

namespace ZenmeBex.Tests.ScanBackend
{
    /// <summary>
    /// The scan jobs end to end: a device's files go through ScanProcessor (parser, file name,
    /// metadata, delivery) to a destination of the flow set up in the test database.
    /// </summary>
    [Collection("Database")]
    public class ScanJobTests
    {
        [Fact]
        public void AXeroxScanIsDeliveredToAFolderWithACsvFile()
        {
            var target = NewDirectory("folder");
            string scan;
            using (var db = new ZenmeBexDbContext())
            {
                var user = NewUser(db, "xena");
                var device = NewDevice(db, "10.0.0.11");
                // The template [customer]_[device_name] becomes the customer value, an underscore
                // and the device name. As the expected names show, the device name is MFP followed
                // by the device's IP.
                var flow = NewFlow(db, PdfOutput("[customer]_[device_name]", MetadataTypes.Csv), Folder(target));
                scan = XeroxScan(Ids(user, device, flow, "customer", "acme"), "scan.pdf");
            }

            Run(scan, ScanSupport.Config());

            Assert.Equal(new[] { "acme_MFP 10.0.0.11.csv", "acme_MFP 10.0.0.11.pdf" }, Names(target));
            Assert.Equal(Pdf, File.ReadAllBytes(Path.Combine(target, "acme_MFP 10.0.0.11.pdf")));
            var csv = File.ReadAllLines(Path.Combine(target, "acme_MFP 10.0.0.11.csv"));
            Assert.Contains("customer,acme", csv);
            Assert.Contains("deviceIp,10.0.0.11", csv);
            // Only the start of the line is fixed, because the login NewUser makes may hold more
            // than the name passed in; other tests use user.Login() for it.
            Assert.Contains(csv, e => e.StartsWith("userLogin,xena"));
            // The job folder is removed once the scan is processed.
            Assert.False(Directory.Exists(Path.GetDirectoryName(scan)));
        }

        [Fact]
        public void AXeroxScanIsDeliveredToFtp()
        {
            using (var ftp = new FtpServer())
            {
                string scan;
                using (var db = new ZenmeBexDbContext())
                {
                    var user = NewUser(db, "fred");
                    var device = NewDevice(db, "10.0.0.12");
                    // Server is the local FtpServer with its port, and Path names the remote
                    // folder in, which is the directory of that name under ftp.Root.
                    var destination = new Destination { Name = "FTP", Type = DestinationTypes.Ftp, ConnectionString = JsonConvert.SerializeObject(new FtpConfiguration { Server = "127.0.0.1:" + ftp.Port, Login = "u", Password = "p", Path = "in" }) };
                    // The remote folder exists before the run, so the delivery has a folder to
                    // write into.
                    Directory.CreateDirectory(Path.Combine(ftp.Root, "in"));
                    var flow = NewFlow(db, PdfOutput("[customer]", MetadataTypes.Csv), destination);
                    scan = XeroxScan(Ids(user, device, flow, "customer", "acme"), "scan.pdf");
                }

                Run(scan, ScanSupport.Config());

                // Both the PDF and its CSV land in the remote folder.
                Assert.Equal(new[] { "acme.csv", "acme.pdf" }, Names(Path.Combine(ftp.Root, "in")));
                Assert.Equal(Pdf, File.ReadAllBytes(Path.Combine(ftp.Root, "in", "acme.pdf")));
            }
        }

        [Fact]
        public void AXeroxScanIsSentByEmail()
        {
            using (var smtp = new SmtpSink())
            {
                string scan;
                using (var db = new ZenmeBexDbContext())
                {
                    var user = NewUser(db, "emil", "emil@example.test");
                    var device = NewDevice(db, "10.0.0.13");
                    var destination = new Destination { Name = "Mail", Type = DestinationTypes.Email, ConnectionString = JsonConvert.SerializeObject(new SmtpConfiguration { Server = "127.0.0.1", Port = smtp.Port, Sender = "scan@example.test", Subject = "Your scan", Body = "Attached." }) };
                    var flow = NewFlow(db, PdfOutput("[customer]"), destination);
                    scan = XeroxScan(Ids(user, device, flow, "customer", "acme"), "scan.pdf");
                }

                Run(scan, ScanSupport.Config());

                var mail = Assert.Single(smtp.Messages);
                Assert.Contains("To: emil@example.test", mail);
                Assert.Contains("From: scan@example.test", mail);
                Assert.Contains("Subject: Your scan", mail);
                // Quotes are stripped because the filename parameter may be written quoted in the
                // MIME header.
                Assert.Contains("filename=acme.pdf", mail.Replace("\"", ""));
                // Base64 bodies are broken into lines, so the line breaks are removed before the
                // first 40 encoded characters of the PDF are looked for.
                Assert.Contains(Convert.ToBase64String(Pdf).Substring(0, 40), mail.Replace("\r", "").Replace("\n", ""));
            }
        }

        [Fact]
        public void AXeroxScanIsStoredInZenmeBexAndTheUserGetsTheDownloadLink()
        {
            using (var smtp = new SmtpSink())
            {
                var store = NewDirectory("store");
                string scan;
                long userId;
                using (var db = new ZenmeBexDbContext())
                {
                    var user = NewUser(db, "stan", "stan@example.test");
                    userId = user.Id;
                    var device = NewDevice(db, "10.0.0.14");
                    // Email is on and the body holds [link]. The test expects that link to be the
                    // LocalDns host, then /download/, then the store code.
                    var destination = new Destination { Name = "Store", Type = DestinationTypes.ZenmeBex, ConnectionString = JsonConvert.SerializeObject(new ZenmeBexConfiguration { Email = true, Subject = "Scan ready", Body = "Download: [link]" }) };
                    var flow = NewFlow(db, PdfOutput("[customer]"), destination);
                    scan = XeroxScan(Ids(user, device, flow, "customer", "acme"), "scan.pdf");
                }
                // Config(smtp) is needed here: this destination carries no SMTP server of its own,
                // yet the notification must reach the sink.
                var config = ScanSupport.Config(smtp);
                // LocalDns sets the host that starts the download link checked below.
                config.Cluster.LocalDns = "scan.example.test";

                Run(scan, config, store);

                string code;
                using (var db = new ZenmeBexDbContext())
                {
                    // The row is found by the user id saved from the first context, which is
                    // already disposed. Its Path is the code that names the store folder and ends
                    // the link.
                    var stored = new Scan2ZenmeBexRepository(db).All().Single(e => e.User.Id == userId);
                    code = stored.Path;
                    Assert.Equal("MFP 10.0.0.14", stored.Device);
                }
                Assert.Equal(32, code.Length);
                Assert.Equal(new[] { "acme.pdf" }, Names(Path.Combine(store, code)));
                var mail = Assert.Single(smtp.Messages);
                Assert.Contains("To: stan@example.test", mail);
                Assert.Contains("Subject: Scan ready", mail);
                Assert.Contains("Download: scan.example.test/download/" + code, mail);
            }
        }

        [Fact]
        public void AXeroxScanIsUploadedToDropbox()
        {
            var dropbox = NewDirectory("dropbox");
            // The upload is read back from this directory: the stub's files appear under it, in
            // the configured Path, Scans.
            Environment.SetEnvironmentVariable("DROPBOX_STUB_DIR", dropbox);
            string scan;
            using (var db = new ZenmeBexDbContext())
            {
                var user = NewUser(db, "dora");
                var device = NewDevice(db, "10.0.0.15");
                var destination = new Destination { Name = "Dropbox", Type = DestinationTypes.DropBox, ConnectionString = JsonConvert.SerializeObject(new DropBoxConfiguration { Token = "token", Path = "Scans" }) };
                var flow = NewFlow(db, PdfOutput("[customer]", MetadataTypes.Json), destination);
                scan = XeroxScan(Ids(user, device, flow, "customer", "acme"), "scan.pdf");
            }

            Run(scan, ScanSupport.Config());

            Assert.Equal(new[] { "acme.json", "acme.pdf" }, Names(Path.Combine(dropbox, "Scans")));
            Assert.Equal(Pdf, File.ReadAllBytes(Path.Combine(dropbox, "Scans", "acme.pdf")));
        }

        [Fact]
        public void AnHpScanIsReadByTheHpParser()
        {
            var target = NewDirectory("folder");
            var job = NewDirectory("hp");
            using (var db = new ZenmeBexDbContext())
            {
                var user = NewUser(db, "hugo");
                var device = NewDevice(db, "10.0.0.16");
                var flow = NewFlow(db, PdfOutput("[customer]_[user_login]", MetadataTypes.Csv), Folder(target));
                // An HP job is a metadata file named odMetadata.hp holding the ids as JSON, beside
                // numbered scan files such as od0001.pdf. Run is given the metadata file, not the
                // PDF.
                File.WriteAllText(Path.Combine(job, "odMetadata.hp"), JsonConvert.SerializeObject(Ids(user, device, flow, "customer", "acme")));
                File.WriteAllBytes(Path.Combine(job, "od0001.pdf"), Pdf);
            }

            Run(Path.Combine(job, "odMetadata.hp"), ScanSupport.Config());

            // Only the name's prefix is fixed. The CSV is then found by swapping the PDF's
            // extension, so both must share one base name.
            var pdf = Assert.Single(Names(target), e => e.EndsWith(".pdf"));
            Assert.StartsWith("acme_hugo", pdf);
            Assert.Equal(Pdf, File.ReadAllBytes(Path.Combine(target, pdf)));
            Assert.Contains("deviceIp,10.0.0.16", File.ReadAllLines(Path.Combine(target, Path.ChangeExtension(pdf, "csv"))));
        }

        [Fact]
        public void WhenThePrimaryDestinationFailsTheFallbackDelivers()
        {
            var fallback = NewDirectory("fallback");
            var store = NewDirectory("store");
            string scan;
            using (var db = new ZenmeBexDbContext())
            {
                var user = NewUser(db, "fay");
                var device = NewDevice(db, "10.0.0.17");
                // No folder configured and no home folder for the user: the folder can't connect.
                var broken = new Destination { Name = "Home folder", Type = DestinationTypes.Folder, ConnectionString = "{}" };
                // The fallback carries no report or always flags, and the test shows it receives
                // the file once the primary cannot connect.
                var flow = NewFlow(db, PdfOutput("[customer]"), broken, new SecondaryDestination { Destination = Folder(fallback) });
                scan = XeroxScan(Ids(user, device, flow, "customer", "acme"), "scan.pdf");
            }

            // The store is passed to Run as the last resort after the fallback. The assertion
            // below checks that it stayed empty.
            Run(scan, ScanSupport.Config(), store);

            Assert.Equal(new[] { "acme.pdf" }, Names(fallback));
            // The fallback delivered, so nothing went to the backup store.
            Assert.Empty(Directory.GetDirectories(store));
        }
    }
}
