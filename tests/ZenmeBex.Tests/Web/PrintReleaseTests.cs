/*
 * Exercises print release from the service side without a panel. It covers PrintWrapper delivering
 * a stored job, PrinterInfo choosing IPP or LPR from what answers at a device's address, and
 * EmptyChecker accounting a copy on a device without tracking. It also runs the ZenmeBexProvider
 * calls a panel makes, passed through WebAppSink to the web API's PrintController and
 * JobController. HeldJob creates a fresh owner, a fresh current cluster node and a spooled
 * PostScript file for each job, and WaitForCopy polls until the job's copy meets a condition.
 * IppRelay, also used by the panel tests, forwards WebRequests sent to the device's IPP address to
 * the CUPS queue.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Xunit;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Enums;
using ZenmeBex.Dao;
using ZenmeBex.Ipp;
using ZenmeBex.Rules;
using ZenmeBex.Service;
using ZenmeBex.Tests.Service;
using ZenmeBex.Web.Api;
using ZenmeBex.Web.Helpers;
using static ZenmeBex.Tests.Analyzer.AnalyzerJobs;

namespace ZenmeBex.Tests.Web
{
    /// <summary>
    /// Print release (PrintWrapper, PrinterInfo, the job checkers) to CUPS's raw queue zbtest. The
    /// devices are at 127.0.0.1, where CUPS answers on 631; a device's IPP path is /ipp, which
    /// IppRelay hands to the queue.
    /// </summary>
    [Collection("Database")]
    public class PrintReleaseTests : IDisposable
    {
        /// <summary>
        /// Each test instance gets its own temporary home, deleted in Dispose.
        /// </summary>
        private readonly string _home = Path.Combine(Path.GetTempPath(), "zb-print-" + Guid.NewGuid().ToString("N"));

        public PrintReleaseTests()
        {
            // The spooler directory must exist before SpoolFile writes there through
            // StaticHolder.SpoolerDirectory.
            Directory.CreateDirectory(Path.Combine(_home, "App_Data", "Spooler"));
            Directory.CreateDirectory(Path.Combine(_home, "Rules"));
            StaticHolder.HomeDirectory = _home;
            StaticHolder.Configuration = new Config();
            RuleHolder.Instance = new RuleHolder(Path.Combine(_home, "Rules"));
        }

        [Fact]
        public void ADeliveryThatFailsMarksTheCopyFailedAndTheJobCancelled()
        {
            using (var db = new ZenmeBexDbContext())
            {
                // PrintWrapper works on a unit of work over the same context the test reads from.
                var uow = new UnitOfWork(db);
                // No IPP on 127.0.0.2, so the job goes over LPR, which nothing there takes.
                var device = NewDevice(db, "Refusing printer", "127.0.0.2");
                var jobId = HeldJob(db, PostScript(0));

                // Delivery is attempted at once; the outcome is read back from the stored copy.
                new PrintWrapper(uow, device).PrintJob(uow.JobRepo.Get(jobId), null);

                // The condition accepts the first copy found, in whatever state it is.
                var copy = WaitForCopy(jobId, e => true);
                Assert.Equal(CopyState.Error, copy.State);
                Assert.False(string.IsNullOrEmpty(copy.Reason));
                Assert.Equal(JobState.Cancelled, copy.Job.State);
            }
        }

        [Fact]
        public void TheDeliveryIsDetectedOnTheDeviceAndFieryAlwaysGetsLpr()
        {
            Assert.Equal(DeliveryType.Ipp, new PrinterInfo(new Device { Ip = "127.0.0.1", Vendor = Vendors.NetworkDevice }).SelectedDelivery);
            Assert.Equal(DeliveryType.Lpr, new PrinterInfo(new Device { Ip = "127.0.0.2", Vendor = Vendors.NetworkDevice, DeliveryType = DeliveryType.Ipp }).SelectedDelivery);
            Assert.Equal(DeliveryType.Lpr, new PrinterInfo(new Device { Ip = "127.0.0.1", Vendor = Vendors.Fiery, DeliveryType = DeliveryType.Ipp }).SelectedDelivery);
        }

        [Fact]
        public void WithoutTrackingTheCopyIsFinishedAndItsPagesEstimated()
        {
            Device device;
            using (var db = new ZenmeBexDbContext())
            {
                // UseAccounting is on; the device is used after its context is disposed.
                device = NewDevice(db, "Plain printer", "127.0.0.3", true);
            }
            // The DocumentMedia line declares A4, the paper format the accounting is expected to
            // carry.
            var file = SpoolFile(PostScript(1, "%%DocumentMedia: A4 595 842 80 white ()\n"));
            // The copy exists only in memory; the checker works on it without a database round
            // trip.
            var copy = new Copy { Job = new Job { Title = "estimate.ps", DataFile = file, Pdl = Pdl.Ps3, Source = new ClusterNode { Type = NodeType.Server } } };

            new EmptyChecker(device).Account(copy);

            Assert.Equal(CopyState.Printed, copy.State);
            Assert.Equal(JobState.Printed, copy.Job.State);
            Assert.Equal(new Accounting(PaperFormat.A4, 1, 0, 1, 2), copy.Accountings.Single());
            // Accounting leaves the job's spool file name as it was.
            Assert.Equal(file, copy.Job.DataFile);
        }

        [Fact]
        public void APanelsPrintReleasesTheListedJobToTheDeviceAtItsAddress()
        {
            long jobId, owner;
            using (var db = new ZenmeBexDbContext())
            {
                NewDevice(db, "Refusing panel", "127.0.0.2");
                jobId = HeldJob(db, PostScript(0));
                // The owner's id is read before this context is disposed, and the second context
                // then sees the stored job.
                owner = new JobRepository(db).Get(jobId).Owner.Id;
            }
            // 006's request, as the web application's api/Print reads it.
            using (var db = new ZenmeBexDbContext())
            using (new WebAppSink(call => JsonConvert.SerializeObject(new PrintController(new UserRepository(db), new DeviceRepository(db), new GroupRepository(db)).Post(JsonConvert.DeserializeObject<PrintInfo>(call.Body)))))
            {
                // The provider posts to WebAppSink, which hands the body to api/Print's Post and
                // returns its result as JSON.
                Assert.True(new ZenmeBexProvider(WebAppSink.Url).Print(owner, "127.0.0.2", new[] { jobId }, new PrintOptions()));
            }

            // The copy is checked for the device it went to, not for successful delivery.
            var copy = WaitForCopy(jobId, e => true);
            Assert.Equal("127.0.0.2", copy.Device.Ip);
        }

        [Fact]
        public void APanelDeletesTheListedJobsOrAllJobsOfAState()
        {
            using (var db = new ZenmeBexDbContext())
            using (new WebAppSink(call => JsonConvert.SerializeObject(new JobController(new JobRepository(db)).Delete(JsonConvert.DeserializeObject<PrintInfo>(call.Body)))))
            {
                var repository = new JobRepository(db);
                // Each HeldJob call creates its own owner, so the two jobs belong to different
                // users.
                var listed = repository.Get(HeldJob(db, PostScript(0)));
                var held = repository.Get(HeldJob(db, PostScript(0)));
                // Both spooled on this node (the last one HeldJob made).
                listed.Source = held.Source;
                // The source change is saved before the API reads the jobs.
                db.SaveChanges();
                var provider = new ZenmeBexProvider(WebAppSink.Url);

                // Another user's job in the list stays.
                Assert.True(provider.Delete(listed.Owner.Id, new[] { listed.Id, held.Id }));
                // Reload reads the states the API stored back into these entities.
                db.Entry(listed).Reload();
                db.Entry(held).Reload();
                Assert.Equal(JobState.Deleted, listed.State);
                Assert.Equal(JobState.Waiting, held.State);

                // Deletes every waiting job of the second owner.
                Assert.True(provider.DeleteAll(held.Owner.Id, JobState.Waiting, 0));
                db.Entry(held).Reload();
                Assert.Equal(JobState.Deleted, held.State);
            }
        }

        private static Device NewDevice(ZenmeBexDbContext db, string name, string ip, bool accounting = false)
        {
            // Delivery IPP is requested for every test device; accounting is off unless asked for.
            var device = new Device { Name = name, Ip = ip, Vendor = Vendors.NetworkDevice, License = MfpLicense.Print, DeliveryType = DeliveryType.Ipp, UseAccounting = accounting };
            new DeviceRepository(db).Update(device);
            return device;
        }

        /// <summary>
        /// A job spooled on this node and held for its owner.
        /// </summary>
        private long HeldJob(ZenmeBexDbContext db, string document)
        {
            // The tag keeps the node's hostname and the owner's login unique across tests.
            var tag = Guid.NewGuid().ToString("N").Substring(0, 8);
            var node = new ClusterNode { Hostname = "print-" + tag, Ip = "127.0.0.1", Type = NodeType.Server, Active = true, Master = true, LastAction = DateTime.Now };
            new ClusterNodeRepository(db).Update(node);
            ClusterNodeHelper.CurrentNode = node;
            // A new owner in department 1, so each job has its own user.
            var owner = new User { Name = "Eva", Surname = "Printer", Department = db.Departments.Find(1L), UpdatedAt = DateTime.Now };
            // The login credential carries the tag, so repeated runs never reuse one login.
            owner.Credentials.Add(new Credential(CredentialType.Login, "eprinter-" + tag));
            new UserRepository(db).Update(owner);
            // The job is waiting, spooled on the new current node and owned by the new user.
            var job = new Job { Title = "release.ps", DataFile = SpoolFile(document), Pdl = Pdl.Ps3, Owner = owner, Source = node, Received = DateTime.Now, State = JobState.Waiting };
            new JobRepository(db).Update(job);
            return job.Id;
        }

        private string SpoolFile(string document)
        {
            // A random file name keeps spool files of different jobs apart.
            var name = Guid.NewGuid().ToString("N") + ".ps";
            File.WriteAllBytes(Path.Combine(StaticHolder.SpoolerDirectory, name), Latin1.GetBytes(document));
            return name;
        }

        /// <summary>
        /// Polls the database every 250 ms for the single copy of the job; SingleOrDefault requires
        /// at most one copy per job.
        /// </summary>
        internal static Copy WaitForCopy(long jobId, Func<Copy, bool> done)
        {
            for (var i = 0; ; i++)
            {
                using (var db = new ZenmeBexDbContext())
                {
                    var copy = new CopyRepository(db).All(e => e.Device).SingleOrDefault(e => e.Job.Id == jobId);
                    // Returns once a copy exists and satisfies done, or on try 120 (about 30 s)
                    // with whatever was found, possibly null.
                    if (copy != null && done(copy) || i == 120)
                    {
                        return copy;
                    }
                }
                Thread.Sleep(250);
            }
        }

        public void Dispose()
        {
            Directory.Delete(_home, true);
        }

        /// <summary>
        /// Plays the device's IPP endpoint /ipp at 127.0.0.1: requests to http://127.0.0.1:631/ipp
        /// come here (port 18800) and go on to the queue zbtest, with the printer-uri set to it.
        /// </summary>
        internal sealed class IppRelay : IDisposable, IWebRequestCreate
        {
            /// <summary>
            /// The CUPS queue the relay forwards to and names in printer-uri.
            /// </summary>
            private const string Queue = "http://127.0.0.1:631/printers/zbtest";
            /// <summary>
            /// The local listener address that intercepted requests are redirected to.
            /// </summary>
            private const string Url = "http://127.0.0.1:18800/ipp/";

            private static readonly bool Registered = WebRequest.RegisterPrefix("http://127.0.0.1:631/ipp", new IppRelay(false));

            private readonly HttpListener _listener = new HttpListener();

            /// <summary>
            /// Only a listening instance adds the prefix, starts the listener and serves requests
            /// on a background task.
            /// </summary>
            private IppRelay(bool listen)
            {
                if (listen)
                {
                    _listener.Prefixes.Add(Url);
                    _listener.Start();
                    Task.Run(() => Serve());
                }
            }

            /// <summary>
            /// Reading Registered runs the one-time prefix registration first; the relay listens
            /// only if it returned true.
            /// </summary>
            public IppRelay() : this(Registered)
            {
            }

            /// <summary>
            /// Whatever path was asked for, the request goes to the local listener.
            /// </summary>
            public WebRequest Create(Uri uri)
            {
                return WebRequest.CreateDefault(new Uri(Url));
            }

            private void Serve()
            {
                // Each pass handles one IPP request; closing the listener in Dispose stops the
                // loop.
                while (_listener.IsListening)
                {
                    var context = _listener.GetContext();
                    var body = new MemoryStream();
                    // The body is buffered so it can be parsed and then forwarded.
                    context.Request.InputStream.CopyTo(body);
                    body.Position = 0;
                    var ipp = IppHelper.Parse(body);
                    // The printer-uri is rewritten so CUPS takes the request for zbtest; First
                    // fails if the request has no printer-uri.
                    ipp.Headers.First(e => e.Name == "printer-uri").Values[0] = Queue;

                    var request = WebRequest.CreateDefault(new Uri(Queue));
                    request.Method = "POST";
                    request.ContentType = "application/ipp";
                    using (var stream = request.GetRequestStream())
                    {
                        // The header is rebuilt with the new uri, and the rest of the body follows
                        // from where parsing left the stream.
                        var head = ipp.Request();
                        stream.Write(head, 0, head.Length);
                        body.CopyTo(stream);
                    }
                    using (var response = request.GetResponse())
                    {
                        context.Response.ContentType = "application/ipp";
                        // The queue's response is passed back unchanged as IPP.
                        response.GetResponseStream().CopyTo(context.Response.OutputStream);
                    }
                    // Closing the response sends it to the caller.
                    context.Response.Close();
                }
            }

            public void Dispose()
            {
                // Closing the listener frees the port for the next relay.
                _listener.Close();
            }
        }
    }
}
