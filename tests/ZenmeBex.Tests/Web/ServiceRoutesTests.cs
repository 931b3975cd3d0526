using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Web.Mvc;
using Newtonsoft.Json;
using Xunit;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Enums;
using ZenmeBex.Dao;
using ZenmeBex.Tests.ScanBackend;
using ZenmeBex.Web;
using ZenmeBex.Web.Api;
using ZenmeBex.Web.Areas.Mfp.Controllers;
using ZenmeBex.Web.Areas.Mfp.Models;
using ZenmeBex.Web.Controllers;
using ZenmeBex.Web.Helpers;
using ZenmeBex.Web.License;
using ZenmeBex.Web.Models;
using static ZenmeBex.Tests.Analyzer.AnalyzerJobs;
using PrintController = ZenmeBex.Web.Areas.Mfp.Controllers.PrintController;

namespace ZenmeBex.Tests.Web
{
    /// <summary>
    /// The routes that ZenmeBex Service (006) and the printing nodes (014) call: jobs handed in,
    /// nodes registered and kept alive, hot folders, the hourly maintenance. The administrator
    /// (login admin) owns the jobs.
    /// </summary>
    [Collection("Database")]
    public class ServiceRoutesTests : IDisposable
    {
        /// <summary>
        /// A panel test helper, used to sign a user in on the panel and disposed along with this
        /// class.
        /// </summary>
        private readonly PanelTests _panel = new PanelTests();
        /// <summary>
        /// The spooled job's source file; each test instance gets its own.
        /// </summary>
        private readonly string _file = Path.GetTempFileName();

        public ServiceRoutesTests()
        {
            // Latin1 writes one byte per character of the generated PostScript, so the spooled
            // copy can be compared byte for byte.
            File.WriteAllBytes(_file, Latin1.GetBytes(PostScript(1)));
            using (var db = new ZenmeBexDbContext())
            {
                // A random hostname suffix makes each test instance register a new node, and
                // LastAction set to now keeps it counted as alive.
                var node = new ClusterNode { Hostname = "routes-" + Guid.NewGuid().ToString("N").Substring(0, 8), Ip = "127.0.0.1", Type = NodeType.Server, Active = true, LastAction = DateTime.Now };
                new ClusterNodeRepository(db).Update(node);
                // Static, so every controller in the test takes this node as its own server, and
                // jobs accepted without a NodeId get it as their source.
                ClusterNodeHelper.CurrentNode = node;
            }
        }

        [Fact]
        public void AnLpdJobBecomesAHeldJobOfItsOwnerOnThePanelAndAnUnknownOwnersIsRefused()
        {
            using (var db = new ZenmeBexDbContext())
            {
                // Data 0 means the job was accepted; -1 means its user, here "nobody", is unknown.
                Assert.Equal(0, Spooler(db).Accept(Model("Quarterly", "admin")).Data);
                Assert.Equal(-1, Spooler(db).Accept(Model("Unknown", "nobody")).Data);

                var print = new PrintController(new DeviceRepository(db), new JobRepository(db), new LicenseInfo());
                // Signs admin in on the panel so Index lists admin's held jobs.
                PanelTests.Enter(print, "Print", _panel.SignIn(db, "admin"));
                // The first held job listed is taken as the one just spooled.
                var job = ((HomePrintViewModel)((ViewResult)print.Index(new HomePrintViewModel())).Model).Jobs.First();
                Assert.Equal("Quarterly", job.Title);
                Assert.Equal(Pdl.Ps3, job.Pdl);
                // The spooler file holds exactly the bytes of the posted file.
                Assert.Equal(File.ReadAllBytes(_file), File.ReadAllBytes(job.SpoolerPath()));

                // A queue named like a PopPrint destination holds the job there.
                var queue = new Destination { Name = "Pop " + Guid.NewGuid().ToString("N"), Type = DestinationTypes.PopPrint };
                // The queue name has to match the destination's, and the random Guid keeps it
                // unique so the Single below finds only this job.
                new DestinationRepository(db).Update(queue);
                var model = Model("Shared", "admin");
                model.Queue = queue.Name;
                Spooler(db).Accept(model);
                // Looking up by the queue's Id picks the one job routed to this destination.
                Assert.Equal(JobState.DestinationSelected, new JobRepository(db).All().Single(e => e.Queue.Id == queue.Id).State);
            }
        }

        [Fact]
        public void AMailAttachmentIsConvertedToPdfAndSpooled()
        {
            // The temp file's path with a .png extension, deleted at the end of the test.
            var image = Path.ChangeExtension(_file, ".png");
            File.WriteAllBytes(image, Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAAAAAA6fptVAAAACklEQVQI12P4DwABAQEAG7buVgAAAABJRU5ErkJggg=="));
            using (var db = new ZenmeBexDbContext())
            {
                // ConvertAndAccept converts the file before spooling; Data 0 means accepted, as
                // with Accept.
                Assert.Equal(0, Spooler(db).ConvertAndAccept(Model("photo.png", "admin", image)).Data);

                // Newest by Id, since earlier runs may have left jobs with the same title.
                var job = new JobRepository(db).All().Where(e => e.Title == "photo.png").OrderByDescending(e => e.Id).First();
                Assert.Equal(Pdl.Pdf, job.Pdl);
                // The spooled file starts with the PDF signature even though a PNG was handed in.
                Assert.StartsWith("%PDF", File.ReadAllText(job.SpoolerPath()));
            }
            File.Delete(image);
        }

        [Fact]
        public void AJobOfADirectQueueGoesToItsDeviceAtOnce()
        {
            using (var db = new ZenmeBexDbContext())
            {
                // No printer answers at 127.0.0.2: the attempt is recorded as failed.
                var device = new Device { Name = "Direct", Ip = "127.0.0.2", Vendor = Vendors.NetworkDevice, License = MfpLicense.Print, DeliveryType = DeliveryType.Ipp };
                // Saving gives the device the Id that Index is called with.
                new DeviceRepository(db).Update(device);

                // Index sends the job to the device straight away rather than holding it.
                Assert.Equal(0, Spooler(db).Index(device.Id, Model("Direct", "admin")).Data);

                var job = new JobRepository(db).All().Where(e => e.Title == "Direct").OrderByDescending(e => e.Id).First();
                // Delivery happens in the background, so this polls with a new context each round
                // until a Copy for this job exists.
                var copy = Wait(() => new CopyRepository(new ZenmeBexDbContext()).All(e => e.Device).SingleOrDefault(e => e.Job.Id == job.Id));
                Assert.Equal(device.Id, copy.Device.Id);
            }
        }

        [Fact]
        public void APrintingNodeRegistersItsJobsStayListedWhileItBeatsAndItsDeletedJobsAreRemoved()
        {
            using (var db = new ZenmeBexDbContext())
            {
                var nodes = new NodeController(new ClusterNodeRepository(db));
                var hostname = "node-" + Guid.NewGuid().ToString("N").Substring(0, 8);
                // The node's Ip holds a full https URL with port.
                var node = nodes.Post(new ClusterNode { Hostname = hostname, Ip = "https://127.0.0.9:14264", Version = "1" });
                // A second Post with the same hostname updates the existing row: same Id, new Ip.
                Assert.Equal(node.Id, nodes.Post(new ClusterNode { Hostname = hostname, Ip = "https://127.0.0.8:14264" }).Id);
                Assert.Equal("https://127.0.0.8:14264", nodes.Get(hostname).Ip);
                // Nodes registered here are expected to be printing nodes.
                Assert.Equal(NodeType.PrintingNode, node.Type);
                // "localhost" resolves to the current server node rather than to a row of that
                // name.
                Assert.Equal(ClusterNodeHelper.CurrentNode.Id, nodes.Get("localhost").Id);
                // The plain list is expected to leave this printing node out.
                Assert.DoesNotContain(nodes.Get(), e => e.Id == node.Id);

                var model = Model("On node", "admin", "20240101-abcdef.ps");
                model.NodeId = node.Id;
                // NodeId makes the node the job's source, and the form's Filename is kept as the
                // job's DataFile.
                Assert.Equal(0, Spooler(db).Accept(model).Data);
                var jobs = new JobRepository(db);
                var job = jobs.All().Single(e => e.Source.Id == node.Id);
                Assert.Equal("20240101-abcdef.ps", job.DataFile);

                // Raw SQL moves the node's last action 20 minutes back without going through the
                // tracked entity; a fresh context then no longer lists its job.
                db.Database.ExecuteSqlCommand("UPDATE ClusterNodes SET LastAction = {0} WHERE Id = {1}", DateTime.Now.AddMinutes(-20), node.Id);
                Assert.DoesNotContain(new JobRepository(new ZenmeBexDbContext()).Get(false, job.Owner), e => e.Id == job.Id);
                using (var other = new ZenmeBexDbContext())
                {
                    // A heartbeat from another context refreshes the node, after which the job is
                    // listed again.
                    new HeartBeatController(new ClusterNodeRepository(other)).Get(node.Id);
                }
                Assert.Contains(new JobRepository(new ZenmeBexDbContext()).Get(false, job.Owner), e => e.Id == job.Id);

                jobs.Delete(job);
                // After the delete, RemoveJobsController maps each removed job's Id for this node
                // to its DataFile.
                Assert.Equal("20240101-abcdef.ps", new RemoveJobsController(jobs).Get(node.Id)[job.Id]);
            }
        }

        [Fact]
        public void TheServersOwnJobsStayListedWhileItServesRequests()
        {
            using (var db = new ZenmeBexDbContext())
            {
                // Accepted without NodeId, so the job's source is the current server node.
                Spooler(db).Accept(Model("Own", "admin"));
                var node = ClusterNodeHelper.CurrentNode;
                // Eleven minutes back is already enough for the job to drop out of the list, as
                // the next assertion shows.
                node.LastAction = DateTime.Now.AddMinutes(-11);
                new ClusterNodeRepository(db).Update(node);
                Func<bool> listed = () => new JobRepository(new ZenmeBexDbContext()).Get(false, new User { Id = 1 }).Any(e => e.Title == "Own" && e.Source.Id == node.Id);
                Assert.False(listed());

                // KeepNodeAlive is a private instance handler of MvcApplication. It is invoked by
                // reflection with the sender and EventArgs an event would pass, after which the
                // job is listed again.
                typeof(MvcApplication).GetMethod("KeepNodeAlive", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(new MvcApplication(), new object[] { null, EventArgs.Empty });

                Assert.True(listed());
            }
        }

        [Fact]
        public void AFileInAHotFolderIsDeliveredToTheFlowsFolder()
        {
            // Both directories come fresh from ScanSupport for this test.
            var watched = ScanSupport.NewDirectory("hot");
            var target = ScanSupport.NewDirectory("target");
            // Initializes the scan pool from the static configuration ahead of the delivery.
            ScanPool.InitPool(StaticHolder.Configuration);
            using (var db = new ZenmeBexDbContext())
            {
                // The hot folder flow reads from its Input folder and writes to its Destination;
                // it is saved before the controller lists folders.
                var flow = new ScanFlow { Name = "Hot", Type = FlowType.HotFolder, Enabled = true, OutputJson = JsonConvert.SerializeObject(ScanSupport.PdfOutput()),
                    Destination = ScanSupport.Folder(target), Input = ScanSupport.Folder(watched) };
                new ScanFlowRepository(db).Update(flow);
                var hotFolders = new HotFolderController(new ScanFlowRepository(db), new DestinationRepository(db), new ScanParameterConfigurationRepository(db));
                // The watched path is among the folders the controller returns as JSON.
                Assert.Contains(watched, (IEnumerable<string>)((JsonResult)hotFolders.List()).Data);

                var file = Path.Combine(watched, "invoice.pdf");
                File.WriteAllBytes(file, ScanSupport.Pdf);
                // Reports the new file to the controller; delivery then runs in the background,
                // hence the waits.
                hotFolders.Incoming(watched, file);

                // The delivered file ends in output.pdf and keeps the original bytes.
                Assert.Equal(ScanSupport.Pdf, File.ReadAllBytes(Wait(() => Directory.GetFiles(target).SingleOrDefault(e => e.EndsWith("output.pdf")))));
                // The source file leaves the hot folder once delivered. If it never does, Wait
                // returns false after its last try and the assertion fails.
                Assert.True(Wait(() => !File.Exists(file)));
            }
        }

        [Fact]
        public void OneSchedulerRunCleansTheEventLog()
        {
            // The static license is swapped for a new LicenseInfo for this run and restored
            // afterwards.
            var license = StaticHolder.License;
            StaticHolder.License = new LicenseInfo();
            using (var db = new ZenmeBexDbContext())
            {
                // A year-old entry; the test expects the whole table empty after one run, not just
                // this row gone.
                db.Set<EventLog>().Add(new EventLog { Value = "old", AccessTime = DateTime.Now.AddYears(-1) });
                db.SaveChanges();

                new SchedulerController().Get();

                Assert.Empty(db.Set<EventLog>().ToList());
            }
            StaticHolder.License = license;
        }

        /// <summary>
        /// Builds a SpoolerController on the given context, with an AuthenticationService that
        /// decides whether the posted user is known.
        /// </summary>
        private static SpoolerController Spooler(ZenmeBexDbContext db)
        {
            var auth = new AuthenticationService(new UserRepository(db), new CredentialRepository(db), StaticHolder.Configuration);
            return new SpoolerController(auth, new JobRepository(db), new ClusterNodeRepository(db), new DestinationRepository(db));
        }

        /// <summary>
        /// The form that 006 and 014 post for an LPD job.
        /// </summary>
        private SpoolerAcceptJobModel Model(string title, string user, string filename = null)
        {
            // Defaults to this test's temp file, with Pdl Ps3, queue "lp", host "pc" and source
            // 127.0.0.1.
            return new SpoolerAcceptJobModel { Filename = filename ?? _file, User = user, Title = title, Pdl = Pdl.Ps3, Queue = "lp", Hostname = "pc", SourceIp = "127.0.0.1" };
        }

        /// <summary>
        /// Calls value until it returns something other than default(T), sleeping 150 ms between
        /// tries. After 201 calls (200 sleeps, about 30 seconds) it returns the last result, which
        /// may still be default.
        /// </summary>
        private static T Wait<T>(Func<T> value)
        {
            for (var i = 0; ; i++)
            {
                var result = value();
                if (!EqualityComparer<T>.Default.Equals(result, default(T)) || i == 200)
                {
                    return result;
                }
                Thread.Sleep(150);
            }
        }

        public void Dispose()
        {
            // Removes the temp file and releases the panel helper.
            File.Delete(_file);
            _panel.Dispose();
        }
    }
}
