/*
 * Exercises the printing node through the shared PrintingNodeFixture: LPD jobs land in its spooler
 * and are announced to a fake web application, a refused job is offered to a fake user client that
 * picks a printer, and its HTTP handlers serve, count, preview and delete spooled files. Two tests
 * act as the server, releasing and counting a job whose file lies in the node's spooler. Server
 * sets process-wide holders, and the tests share ports and the fixture's AcceptAnswer, so they run
 * in the ServicesCollection. A second class starts and stops a node of its own.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Xunit;
using ZenmeBex.Client;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Enums;
using ZenmeBex.Dao;
using ZenmeBex.Rules;
using ZenmeBex.Tests.Web;
using ZenmeBex.Web.Helpers;
using WebException = System.Net.WebException;
using ZenmeBex.Tests.Lpd;
using ZenmeBex.Tests.Service;
using static ZenmeBex.Tests.Analyzer.AnalyzerJobs;

namespace ZenmeBex.Tests.PrintingNode
{
    /// <summary>
    /// The jobs of the printing node (014): LPD intake, the offline question to the user's
    /// client, and the requests its web server answers.
    /// </summary>
    [Collection(ServicesCollection.Name)]
    public class PrintingNodeServiceTests : IClassFixture<PrintingNodeFixture>
    {
        private readonly PrintingNodeFixture _fixture;

        public PrintingNodeServiceTests(PrintingNodeFixture fixture)
        {
            _fixture = fixture;
        }

        [Fact]
        public void AnLpdJobIsSpooledAndRegisteredForThisNode()
        {
            var file = Path.GetTempFileName();
            File.WriteAllText(file, "%PDF-1.4\n%node job\n");
            try
            {
                LprClient.Print(PrintingNodeFixture.LpdPort, "bob", "Invoice", file);

                // Next waits for a Spooler/Accept call, and matching on the title skips calls that
                // belong to other jobs. The nodeId 5 is the Id that the fixture's api/node answer
                // gave the node.
                var accept = _fixture.WebApp.Next("Spooler/Accept", call => call.Form["title"] == "Invoice").Form;
                Assert.Equal("5", accept["nodeId"]);
                Assert.Equal("bob", accept["user"]);
                Assert.Equal("Invoice", accept["title"]);
                Assert.Equal("Pdf", accept["pdl"]);
                Assert.EndsWith(".pdf", accept["filename"]);
                // The form's filename names the copy in the spooler, and that copy must hold the
                // sent bytes unchanged.
                Assert.Equal("%PDF-1.4\n%node job\n", File.ReadAllText(Path.Combine(PrintingNodeFixture.Spooler, accept["filename"])));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void WhenTheServerRefusesAJobTheClientIsAskedAndReleasesItOnAPrinterTheNodeUsed()
        {
            // Stands in for the printer: the first connection to loopback port 9100 is read to its
            // end and returned as ASCII text.
            var printer = new TcpListener(IPAddress.Loopback, 9100);
            printer.Start();
            var received = Task.Run(() =>
            {
                using (var connection = printer.AcceptTcpClient())
                using (var data = new MemoryStream())
                {
                    connection.GetStream().CopyTo(data);
                    return Encoding.ASCII.GetString(data.ToArray());
                }
            });
            string offered = null;
            var decision = CurrentDecision.Instance;
            decision.Remember = false;
            // When the node asks the client on port 14262, the callback records the offered
            // printers as "ip,name" pairs joined by ";" and then releases the job on Hall.
            var client = new ClientListener(14262, () =>
            {
                offered = string.Join(";", decision.Printers.Select(p => p.Ip + "," + p.Name));
                decision.Release = true;
                decision.Printer = decision.Printers.First(p => p.Name == "Hall");
            });
            client.Start();
            // The value "-1" makes the fake web application refuse the job, which is what sends
            // the node to the client. The finally block restores "0" so later tests that share the
            // fixture get their jobs accepted.
            _fixture.AcceptAnswer = "-1";
            try
            {
                using (var lpr = new TcpClient("127.0.0.1", PrintingNodeFixture.LpdPort))
                {
                    // The job is written by hand: first the control file, which names the user and
                    // the title, then the data file, using the LPD receive-control-file (2) and
                    // receive-data-file (3) subcommands. Disposing the TcpClient ends the session.
                    var stream = LprClient.Open(lpr, "lp");
                    LprClient.File(stream, '\x02', "cfA009localhost", LprClient.ControlFile("localhost", "carol", "Offline"));
                    LprClient.File(stream, '\x03', "dfA009localhost", Encoding.ASCII.GetBytes("%PDF-1.4\n%offline\n"));
                }

                // The wait is bounded at 20 seconds, so a job that never reaches the printer fails
                // the test instead of blocking it.
                Assert.True(received.Wait(20000), "the job did not reach the printer");
                Assert.Contains("%PDF-1.4\n%offline\n", received.Result);
                Assert.Contains("127.0.0.1,Hall", offered);
            }
            finally
            {
                _fixture.AcceptAnswer = "0";
                client.Stop();
                printer.Stop();
            }
        }

        [Fact]
        public void TheWebServerDispatchesByPathAndAnswersOtherPathsWith404()
        {
            Assert.Equal("Good morning Ann!", Request("GET", "Morning?name=Ann"));
            Assert.Equal("ok", Request("GET", "api/Status"));

            // GetResponse throws a WebException on a 404, so the status and the body are read from
            // the exception's Response.
            var error = Assert.Throws<WebException>(() => Request("GET", "Unknown/Path"));
            var response = (HttpWebResponse)error.Response;
            Assert.Equal(HttpStatusCode.NotFound, response.StatusCode);
            using (var reader = new StreamReader(response.GetResponseStream()))
            {
                Assert.Equal("Could not find resource.", reader.ReadToEnd());
            }
        }

        [Fact]
        public void ASpooledJobIsServedCountedPreviewedAndDeleted()
        {
            var name = Guid.NewGuid().ToString("N") + ".pdf";
            // A random id from 100000 to 999998 keys the preview work directory, so separate runs
            // don't share one.
            var id = new Random().Next(100000, 999999);
            var path = Path.Combine(PrintingNodeFixture.Spooler, name);
            File.WriteAllBytes(path, OnePagePdf());

            Assert.Equal(Encoding.ASCII.GetString(OnePagePdf()), Request("GET", "File?file=" + name));
            // NumberOfPages and Preview take the id and the spool file name. The page value 0 asks
            // for the first page, and the preview reports the PDF's single page.
            Assert.Equal("1", Request("GET", $"NumberOfPages?id={id}&file={name}"));
            var preview = JObject.Parse(Request("GET", $"Preview?id={id}&file={name}&page=0"));
            Assert.Equal(1, (int)preview["PageCount"]);
            Assert.StartsWith("/9j/", (string)preview["Base64"]);

            // Delete answers with an empty body and removes both the spooled file and the preview
            // directory under temp/zenmebex/preview/<id>. After that the File handler no longer
            // knows the file and answers 404.
            Assert.Equal(string.Empty, Request("GET", $"Delete?id={id}&path={name}"));
            Assert.False(File.Exists(path));
            Assert.False(Directory.Exists(Path.Combine(Path.GetTempPath(), "zenmebex", "preview", id.ToString())));
            Assert.Equal(HttpStatusCode.NotFound, ((HttpWebResponse)Assert.Throws<WebException>(() => Request("GET", "File?file=" + name)).Response).StatusCode);
        }

        [Fact]
        public void TheServerReleasesANodesJobThroughTheNode()
        {
            using (new PrintReleaseTests.IppRelay())
            using (var db = new ZenmeBexDbContext())
            {
                var uow = new UnitOfWork(db);
                var device = Server(db, false);
                // The job's DataFile is only a file name in the node's spooler and its Source is
                // the node, so the release is expected to go through the node.
                var job = new Job { Title = "node.ps", DataFile = NodeJob(), Pdl = Pdl.Ps3, Owner = db.Users.Find(1L), Source = Node(db), Received = DateTime.Now, State = JobState.Waiting };
                uow.JobRepo.Update(job);

                new PrintWrapper(uow, device).PrintJob(job, null);

                // A fresh context reads the saved copy. Its Name must parse as a positive number,
                // the job id that the print queue returned.
                var copy = new CopyRepository(new ZenmeBexDbContext()).All().Single(e => e.Job.Id == job.Id);
                Assert.True(int.Parse(copy.Name) > 0, "no job id from the queue");
            }
        }

        [Fact]
        public void TheServerCountsTheNodesJobWithTheNodesAnalysis()
        {
            using (var db = new ZenmeBexDbContext())
            {
                var copy = new Copy { Job = new Job { Id = 7, DataFile = NodeJob(), Source = Node(db) } };

                new EmptyChecker(Server(db, true)).Account(copy);

                Assert.Equal(new Accounting(PaperFormat.A4, 1, 0, 1, 2), copy.Accountings.Single());
            }
        }

        /// <summary>
        /// The server's side: its node, configuration and rules, and a device at 127.0.0.1 (IPP, or
        /// counted offline).
        /// </summary>
        private static Device Server(ZenmeBexDbContext db, bool accounting)
        {
            // Sets process-wide state: a rules holder over a fixed temp directory, a default
            // Config and a current node with Id -1. The saved device uses IPP delivery and takes
            // UseAccounting from the argument.
            var rules = Path.Combine(Path.GetTempPath(), "zb-node-rules");
            Directory.CreateDirectory(rules);
            RuleHolder.Instance = new RuleHolder(rules);
            StaticHolder.Configuration = new Config();
            ClusterNodeHelper.CurrentNode = new ClusterNode { Id = -1 };
            var device = new Device { Name = "Node printer", Ip = "127.0.0.1", Vendor = Vendors.NetworkDevice, License = MfpLicense.Print, DeliveryType = DeliveryType.Ipp, UseAccounting = accounting };
            new DeviceRepository(db).Update(device);
            return device;
        }

        /// <summary>
        /// This node as the server knows it: a printing node at the address its web server answers.
        /// </summary>
        private ClusterNode Node(ZenmeBexDbContext db)
        {
            // The node's Ip is the fixture's relay Url, so the server's calls reach the node's web
            // server over plain HTTP. The random hostname keeps each saved node distinct.
            var node = new ClusterNode { Hostname = "node-" + Guid.NewGuid().ToString("N").Substring(0, 8), Ip = _fixture.Url, Type = NodeType.PrintingNode, LastAction = DateTime.Now };
            new ClusterNodeRepository(db).Update(node);
            return node;
        }

        private static string NodeJob()
        {
            // Writes a one-page PostScript job with an A4 media comment into the spooler and
            // returns only its file name, which is the form the spooler handlers take.
            var name = Guid.NewGuid().ToString("N") + ".ps";
            File.WriteAllText(Path.Combine(PrintingNodeFixture.Spooler, name), PostScript(1, "%%DocumentMedia: A4 595 842 80 white ()\n"));
            return name;
        }

        private string Request(string method, string path)
        {
            var request = WebRequest.CreateHttp(_fixture.Url + path);
            request.Method = method;
            using (var response = request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream(), Encoding.ASCII))
            {
                return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// A PDF of one page with a filled square.
        /// </summary>
        private static byte[] OnePagePdf()
        {
            // The content stream's Length of 27 is the byte count of its single drawing line.
            var objects = new[]
            {
                "<</Type/Catalog/Pages 2 0 R>>",
                "<</Type/Pages/Kids[3 0 R]/Count 1>>",
                "<</Type/Page/Parent 2 0 R/MediaBox[0 0 200 200]/Contents 4 0 R/Resources<<>>>>",
                "<</Length 27>>stream\n0 0 1 rg 20 20 160 160 re f\nendstream"
            };
            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new int[objects.Length];
            for (var i = 0; i < objects.Length; i++)
            {
                // Each offset is taken before its object is written, so the xref entry points at
                // that object's "N 0 obj" line.
                offsets[i] = pdf.Length;
                pdf.Append($"{i + 1} 0 obj\n{objects[i]}\nendobj\n");
            }
            var xref = pdf.Length;
            // The xref has one entry more than there are objects, because entry 0 is the free
            // head. Each offset is padded to ten digits so every entry keeps the fixed 20-byte
            // layout.
            pdf.Append($"xref\n0 {objects.Length + 1}\n0000000000 65535 f \n");
            foreach (var offset in offsets)
            {
                pdf.Append($"{offset:D10} 00000 n \n");
            }
            pdf.Append($"trailer\n<</Size {objects.Length + 1}/Root 1 0 R>>\nstartxref\n{xref}\n%%EOF\n");
            return Encoding.ASCII.GetBytes(pdf.ToString());
        }
    }

    /// <summary>
    /// Starting the node registers it and opens its listeners; stopping closes them and keeps the
    /// used printers.
    /// </summary>
    [Collection(ServicesCollection.Name)]
    public class PrintingNodeStartStopTests
    {
        [Fact]
        public void TheNodeRegistersOpensItsListenersAndClosesThemOnStop()
        {
            Directory.CreateDirectory(PrintingNodeFixture.Spooler);
            var devices = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "used-devices.json");
            // Removing used-devices.json first lets the stop check see that the node writes an
            // empty list when it has used no printers.
            File.Delete(devices);
            using (var webApp = new WebAppSink(call => call.Path == "api/Node" ? "{\"Id\":5}" : null))
            using (var service = new TestPrintingNodeService())
            {
                service.Start();

                // Start is expected to register the node through api/Node, posting its machine
                // name and its HTTPS address on port 18264.
                var node = JObject.Parse(webApp.Next("api/Node").Body);
                Assert.Equal(Environment.MachineName, (string)node["Hostname"]);
                Assert.Equal("https://127.0.0.1:18264", (string)node["Ip"]);
                Assert.True(ServicesCollection.WaitFor(PrintingNodeFixture.LpdPort, true), "LPD does not listen");
                Assert.True(ServicesCollection.WaitFor(18264, true), "the web server does not listen");

                service.Halt();
                // WaitFor with false waits for the port to stop listening, so Halt must close both
                // the LPD listener and the web server.
                Assert.True(ServicesCollection.WaitFor(PrintingNodeFixture.LpdPort, false), "LPD still listens");
                Assert.True(ServicesCollection.WaitFor(18264, false), "the web server still listens");
                Assert.Equal("[]", File.ReadAllText(devices));
            }
        }
    }
}
