using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Web;
using System.Web.Hosting;
using System.Web.Mvc;
using System.Web.Routing;
using System.Web.Security;
using System.Web.SessionState;
using Newtonsoft.Json;
using Xunit;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Enums;
using ZenmeBex.Dao;
using ZenmeBex.Rules;
using ZenmeBex.Tests.ScanBackend;
using ZenmeBex.Web.Areas.Mfp.Controllers;
using ZenmeBex.Web.Areas.Mfp.Models;
using ZenmeBex.Web.Helpers;
using ZenmeBex.Web.License;
using TerminalPrintController = ZenmeBex.Web.Areas.Terminal.Controllers.PrintController;

namespace ZenmeBex.Tests.Web
{
    /// <summary>
    /// The terminal's print screen (Terminal PrintController on the Mfp StorageController): the
    /// seeded administrator's folder, Dropbox and FTP connectors, browsed and printed from to CUPS's raw queue zbtest
    /// (the panel device is 127.0.0.1, PrintReleaseTests.IppRelay plays its IPP endpoint).
    /// </summary>
    [Collection("Database")]
    public class PanelStorageTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own home directory,
        /// with a random suffix so it never meets an earlier one.
        /// </summary>
        private readonly string _home = Path.Combine(Path.GetTempPath(), "zb-storage-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The folder connector's root: the "cloud" directory, which holds a "sub" child for the
        /// browsing test.
        /// </summary>
        private readonly string _folder;
        /// <summary>
        /// Read by the tests as the ConnectorId of every Index and Print request on the folder
        /// connector.
        /// </summary>
        private readonly long _connectorId;
        /// <summary>
        /// Kept so Dispose can unlink the group and the Dropbox/FTP test can add connectors to the
        /// same group.
        /// </summary>
        private readonly long _groupId;

        public PanelStorageTests()
        {
            // The spooler and rules directories must exist before StaticHolder and RuleHolder
            // point at this home, since jobs are spooled and rules read there.
            Directory.CreateDirectory(Path.Combine(_home, "App_Data", "Spooler"));
            Directory.CreateDirectory(Path.Combine(_home, "Rules"));
            // Creating cloud\sub creates cloud as well; Parent then gives cloud's full path, so
            // the connector root starts with one subdirectory.
            _folder = Directory.CreateDirectory(Path.Combine(_home, "cloud", "sub")).Parent.FullName;
            StaticHolder.HomeDirectory = _home;
            StaticHolder.Configuration = new Config();
            RuleHolder.Instance = new RuleHolder(Path.Combine(_home, "Rules"));
            using (var db = new ZenmeBexDbContext())
            {
                // Any earlier test's device still active at this address is switched off, so the
                // request address resolves to the Panel device registered next.
                foreach (var other in db.Devices.Where(e => e.Ip == "127.0.0.1" && e.Active))
                {
                    other.Active = false;
                }
                db.SaveChanges();
                // A Print license and PIN sign-in are what the terminal's filter and PIN page
                // accept; the name "Panel" is checked on the delivered copy.
                new DeviceRepository(db).Update(new Device { Name = "Panel", Ip = "127.0.0.1", Vendor = Vendors.NetworkDevice, License = MfpLicense.Print, DeliveryType = DeliveryType.Ipp, AuthenticationMethod = AuthenticationMethods.Pin });
                // Last seen long ago: the cluster notifier (PanelTests) counts no other node.
                ClusterNodeHelper.CurrentNode = new ClusterNode { Hostname = "storage-" + Guid.NewGuid().ToString("N").Substring(0, 8), Ip = "127.0.0.1", Type = NodeType.Server, Active = true, Master = true, LastAction = DateTime.Now.AddHours(-1) };
                new ClusterNodeRepository(db).Update(ClusterNodeHelper.CurrentNode);

                // The administrator's group gives the folder connector.
                var connector = new Destination { Name = "My folder", Type = DestinationTypes.Folder, ConnectionString = JsonConvert.SerializeObject(new FolderConfiguration { Path = _folder }) };
                // The random suffix keeps group names apart across test runs that share the
                // database.
                var group = new Group { Name = "Storage " + Guid.NewGuid().ToString("N").Substring(0, 8) };
                group.Connectors.Add(connector);
                // Linking the group to user 1 is what gives the administrator the connector once
                // signed in.
                db.Users.Find(1L).Groups.Add(group);
                db.SaveChanges();
                // The ids are read only after SaveChanges, when the database has assigned them.
                _connectorId = connector.Id;
                _groupId = group.Id;
            }
        }

        [Fact]
        public void AFileOfTheUsersFolderIsPrintedFromTheTerminal()
        {
            // A fresh file name, because WaitForCopy finds the copy by job title and must not meet
            // another test's job.
            var name = "storage-" + Guid.NewGuid().ToString("N").Substring(0, 8) + ".pdf";
            File.WriteAllBytes(Path.Combine(_folder, name), Pdf());
            // The relay takes the panel's IPP traffic to the queue for as long as this block runs.
            using (new PrintReleaseTests.IppRelay())
            using (var db = new ZenmeBexDbContext())
            {
                var print = Terminal(db);
                // Index on the connector with no Parent lists the connector root, where the new
                // file shows as a plain file.
                var list = (StorageViewModel)Assert.IsType<ViewResult>(print.Index(new StorageViewModel { ConnectorId = _connectorId })).Model;
                Assert.Contains(list.Items, e => e.Name == name && !e.IsDirectory);

                // For the folder connector an item's Id is its file name under the root.
                var result = Assert.IsType<RedirectToRouteResult>(print.Print(new StorageViewModel { ConnectorId = _connectorId, Id = name }));

                Assert.Equal("PrintConfirmation", result.RouteValues["action"]);
                // Waits until the copy has left Printing or about 30 seconds have passed.
                var copy = WaitForCopy(name);
                Assert.Equal(CopyState.Printed, copy.State);
                Assert.Equal("Panel", copy.Device.Name);
                Assert.Equal(JobState.Printed, copy.Job.State);
            }
        }

        [Fact]
        public void TheTerminalListsTheQueuesAndTheConnectorsAndBrowsesFoldersAndSearches()
        {
            File.WriteAllBytes(Path.Combine(_folder, "needle.pdf"), Pdf());
            File.WriteAllBytes(Path.Combine(_folder, "hay.pdf"), Pdf());
            File.WriteAllBytes(Path.Combine(_folder, "sub", "inner.pdf"), Pdf());
            using (var db = new ZenmeBexDbContext())
            {
                var print = Terminal(db);
                // The folder connector is opened here only to get AvailableConnectors and the root
                // listing.
                var list = (StorageViewModel)((ViewResult)print.Index(new StorageViewModel { ConnectorId = _connectorId })).Model;
                // The first two entries are the queue entries with ids -1 and -2; -1 is the
                // waiting tab the held-job test opens.
                Assert.Equal(new long[] { -1, -2 }, list.AvailableConnectors.Take(2).Select(e => e.Id));
                Assert.Contains(list.AvailableConnectors, e => e.Id == _connectorId);
                // The subdirectory is listed beside the files; the names are sorted because the
                // test does not depend on listing order.
                Assert.Equal(new[] { "hay.pdf", "needle.pdf", "sub" }, list.Items.Select(e => e.Name).OrderBy(e => e));

                // Search narrows the listing by name, so only needle.pdf remains.
                var found = (StorageViewModel)((ViewResult)print.Index(new StorageViewModel { ConnectorId = _connectorId, Search = "needle" })).Model;
                Assert.Equal("needle.pdf", found.Items.Single().Name);
                // Parent is a path under the root with a leading backslash; opening \sub lists
                // only its one file.
                var sub = (StorageViewModel)((ViewResult)print.Index(new StorageViewModel { ConnectorId = _connectorId, Parent = "\\sub" })).Model;
                Assert.Equal("inner.pdf", sub.Items.Single().Name);

                // The flag changes this test's Config instance only, since the constructor creates
                // a new one for each test.
                StaticHolder.Configuration.Print.DisableQueues = true;
                // An empty request still fills the connector list; with queues disabled no
                // negative id remains.
                var noQueues = (StorageViewModel)((ViewResult)print.Index(new StorageViewModel())).Model;
                Assert.DoesNotContain(noQueues.AvailableConnectors, e => e.Id < 0);
            }
        }

        [Fact]
        public void AHeldJobIsInTheFirstFolderOfTheKonicaMinoltaPanelAndInTheTerminalsWaitingTab()
        {
            using (var db = new ZenmeBexDbContext())
            {
                // A job held on a node seen now that is no longer active (the cluster tests count no other live node).
                var node = new ClusterNode { Hostname = "held-" + Guid.NewGuid().ToString("N").Substring(0, 8), Ip = "127.0.0.1", Type = NodeType.Server, Active = false, LastAction = DateTime.Now };
                new ClusterNodeRepository(db).Update(node);
                // The job has no data file: it is only listed, never printed.
                var held = new Job { Title = "held.ps", Owner = db.Users.Find(1L), Source = node, Received = DateTime.Now, State = JobState.Waiting, Pdl = Pdl.Ps3 };
                new JobRepository(db).Update(held);
                // Id is read after Update, once the database has assigned it.
                var job = held.Id;
                // The Konica Minolta panel lists a folder's jobs through 006, which asks api/Job for the folder's state.
                var folder = new ZenmeBex.Web.Api.ConnectorController(new UserRepository(db), new GroupRepository(db), new JobRepository(db)).Get(1).First();
                var jobs = new ZenmeBex.Web.Api.JobController(new JobRepository(db)) { Request = new System.Net.Http.HttpRequestMessage() }
                    .Get(new ZenmeBex.Web.Api.JobRequest { User = 1, Connector = folder.State });
                // ConnectorId -1 opens the terminal's waiting tab.
                var waiting = (StorageViewModel)((ViewResult)Terminal(db).Index(new StorageViewModel { ConnectorId = -1 })).Model;

                Assert.Contains(jobs, e => e.Id == job);
                // Terminal items carry string ids, so the job id is compared as text.
                Assert.Contains(waiting.Items, e => e.Id == job.ToString());
            }
        }

        [Fact]
        public void FilesOfDropboxAndFtpConnectorsInABaseFolderPrintFromTheTerminal()
        {
            var dropbox = ScanSupport.NewDirectory("dropbox");
            // The variable names the local directory that stands in for the Dropbox account in
            // this test; its Base folder matches the connector's Path.
            Environment.SetEnvironmentVariable("DROPBOX_STUB_DIR", dropbox);
            File.WriteAllBytes(Path.Combine(Directory.CreateDirectory(Path.Combine(dropbox, "Base")).FullName, "from-dropbox.pdf"), Pdf());
            using (var ftp = new FtpServer())
            using (new PrintReleaseTests.IppRelay())
            using (var db = new ZenmeBexDbContext())
            {
                // The FTP connector's Path "Base" is a folder under the test server's root,
                // holding one file.
                File.WriteAllBytes(Path.Combine(Directory.CreateDirectory(Path.Combine(ftp.Root, "Base")).FullName, "from-ftp.pdf"), Pdf());
                var connectors = new[]
                {
                    new Destination { Name = "Dropbox", Type = DestinationTypes.DropBox, ConnectionString = JsonConvert.SerializeObject(new DropBoxConfiguration { Token = "token", Path = "Base" }) },
                    new Destination { Name = "FTP", Type = DestinationTypes.Ftp, ConnectionString = JsonConvert.SerializeObject(new FtpConfiguration { Server = "127.0.0.1:" + ftp.Port, Login = "u", Password = "p", Path = "Base" }) }
                };
                // Adding the connectors to the administrator's group is what makes them available
                // on the terminal after sign-in.
                foreach (var connector in connectors)
                {
                    db.Groups.Find(_groupId).Connectors.Add(connector);
                }
                db.SaveChanges();
                // The controller is built after SaveChanges so sign-in and Index see both new
                // connectors.
                var print = Terminal(db);

                foreach (var connector in connectors)
                {
                    // Each base folder holds exactly one file, so Single picks it; its Id is
                    // whatever the connector uses, not necessarily a file name.
                    var item = ((StorageViewModel)((ViewResult)print.Index(new StorageViewModel { ConnectorId = connector.Id })).Model).Items.Single();
                    print.Print(new StorageViewModel { ConnectorId = connector.Id, Id = item.Id });
                    // The copy is found by job title, which is the listed item's name.
                    Assert.Equal(CopyState.Printed, WaitForCopy(item.Name).State);
                }
            }
        }

        /// <summary>
        /// Builds the terminal print controller and runs its action filter as the signed-in
        /// administrator.
        /// </summary>
        private TerminalPrintController Terminal(ZenmeBexDbContext db)
        {
            var print = new TerminalPrintController(new UserRepository(db), new GroupRepository(db), new DestinationRepository(db), new DeviceRepository(db), new JobRepository(db), new LicenseInfo());
            // A null filter result means the filter let the request through; a redirect here would
            // fail the test.
            Assert.Null(PanelTests.Enter(print, "Print", SignIn(db), area: "Terminal"));
            return print;
        }

        /// <summary>
        /// The PIN sign-in of the seeded administrator; returns the principal the application makes
        /// from the forms ticket (MvcApplication.Application_PostAuthenticateRequest).
        /// </summary>
        private static ZenmeBexPrincipal SignIn(ZenmeBexDbContext db)
        {
            var service = new AuthenticationService(new UserRepository(db), new CredentialRepository(db), StaticHolder.Configuration);
            var pin = new PinAuthenticationController(new GroupRepository(db), service, new DeviceRepository(db), new JobRepository(db), new LicenseInfo());
            // The PIN page needs a context and session before its Index action runs.
            PanelTests.Enter(pin, "PinAuthentication", null, area: "Terminal");
            // PIN "admin" signs in user 1; success is a redirect rather than the page again.
            Assert.IsType<RedirectToRouteResult>(pin.Index(new PinViewModel { Pin = "admin" }));
            // The forms cookie set on the response holds the encrypted ticket; its UserData is the
            // user serialized as JSON.
            var ticket = FormsAuthentication.Decrypt(pin.Response.Cookies[FormsAuthentication.FormsCookieName].Value);
            var user = JsonConvert.DeserializeObject<User>(ticket.UserData);
            // The user's Interface value, as a string, is the principal's only role.
            return new ZenmeBexPrincipal(user, new FormsIdentity(ticket), new[] { user.Interface.ToString() });
        }

        /// <summary>
        /// Polls the database every 250 ms for the single copy whose job has this title.
        /// </summary>
        private static Copy WaitForCopy(string title)
        {
            for (var i = 0; ; i++)
            {
                using (var db = new ZenmeBexDbContext())
                {
                    var copy = new CopyRepository(db).All(e => e.Device).SingleOrDefault(e => e.Job.Title == title);
                    // && binds tighter than ||, so it returns a copy that exists and has left
                    // Printing, or whatever it found on try 120 (after 120 × 250 ms = 30 s), which
                    // may be null or still Printing.
                    if (copy != null && copy.State != CopyState.Printing || i == 120)
                    {
                        return copy;
                    }
                }
                Thread.Sleep(250);
            }
        }

        /// <summary>
        /// A one-page PDF.
        /// </summary>
        private static byte[] Pdf()
        {
            // Catalog, Pages and one 200 × 200 point Page, numbered 1 to 3 by their position.
            var objects = new[] { "<</Type/Catalog/Pages 2 0 R>>", "<</Type/Pages/Kids[3 0 R]/Count 1>>", "<</Type/Page/Parent 2 0 R/MediaBox[0 0 200 200]/Resources<<>>>>" };
            var pdf = new StringBuilder("%PDF-1.4\n");
            // The cross-reference table has one entry per object plus the free entry 0; each entry
            // is 20 bytes as PDF requires.
            var xref = new StringBuilder($"xref\n0 {objects.Length + 1}\n0000000000 65535 f \n");
            for (var i = 0; i < objects.Length; i++)
            {
                // Each entry records the byte offset where its object starts, read before
                // appending it: the header "%PDF-1.4\n" is 9 bytes, so object 1 gets 0000000009.
                xref.Append($"{pdf.Length:D10} 00000 n \n");
                pdf.Append($"{i + 1} 0 obj\n{objects[i]}\nendobj\n");
            }
            // startxref must give the offset of the xref keyword, which is the length of
            // everything written before it.
            var start = pdf.Length;
            pdf.Append(xref).Append($"trailer\n<</Size {objects.Length + 1}/Root 1 0 R>>\nstartxref\n{start}\n%%EOF\n");
            // ASCII gives one byte per character, so the StringBuilder lengths used as offsets are
            // byte offsets.
            return Encoding.ASCII.GetBytes(pdf.ToString());
        }

        public void Dispose()
        {
            using (var db = new ZenmeBexDbContext())
            {
                var group = db.Groups.Find(_groupId);
                // Only the link from user 1 is removed, so later tests do not see this test's
                // connectors on the administrator.
                db.Users.Find(1L).Groups.Remove(group);
                db.SaveChanges();
            }
            // Recursive delete removes the spooler, rules and cloud folders with all test files.
            Directory.Delete(_home, true);
        }
    }
}
