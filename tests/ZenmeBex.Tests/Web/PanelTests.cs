using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Web;
using System.Security.Principal;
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
using ZenmeBex.Web.Api;
using ZenmeBex.Web.Areas.Mfp.Controllers;
using ZenmeBex.Web.Areas.Mfp.Models;
using ZenmeBex.Web.Cluster;
using ZenmeBex.Web.Helpers;
using ZenmeBex.Web.hp;
using ZenmeBex.Web.License;
using static ZenmeBex.Tests.Analyzer.AnalyzerJobs;
using AuthenticationController = ZenmeBex.Web.Areas.Mfp.Controllers.AuthenticationController;
using PrintController = ZenmeBex.Web.Areas.Mfp.Controllers.PrintController;

namespace ZenmeBex.Tests.Web
{
    /// <summary>
    /// The panel a device opens (Mfp area): sign-in of the seeded administrator and print release to
    /// CUPS's raw queue zbtest. The device is the request's address, 127.0.0.1, where
    /// PrintReleaseTests.IppRelay plays the device's IPP endpoint. Each request runs the
    /// controller's action filter (device, user, access rights), then the action.
    /// </summary>
    [Collection("Database")]
    public class PanelTests : IDisposable
    {
        /// <summary>
        /// Each test instance gets its own temporary home, deleted in Dispose.
        /// </summary>
        private readonly string _home = Path.Combine(Path.GetTempPath(), "zb-panel-" + Guid.NewGuid().ToString("N"));

        public PanelTests()
        {
            // The spooler directory must exist before HeldJob writes its data file there.
            Directory.CreateDirectory(Path.Combine(_home, "App_Data", "Spooler"));
            Directory.CreateDirectory(Path.Combine(_home, "Rules"));
            StaticHolder.HomeDirectory = _home;
            StaticHolder.Configuration = new Config();
            RuleHolder.Instance = new RuleHolder(Path.Combine(_home, "Rules"));
            using (var db = new ZenmeBexDbContext())
            {
                // One active device per address: the panel's own.
                foreach (var other in db.Devices.Where(e => e.Ip == "127.0.0.1" && e.Active))
                {
                    other.Active = false;
                }
                db.SaveChanges();
                // A Print license and PIN sign-in let the filter pass and send the authentication
                // page on to the PIN page; the name "Panel" is checked on delivered copies.
                new DeviceRepository(db).Update(new Device { Name = "Panel", Ip = "127.0.0.1", Vendor = Vendors.NetworkDevice, License = MfpLicense.Print, DeliveryType = DeliveryType.Ipp, AuthenticationMethod = AuthenticationMethods.Pin });
            }
        }

        [Fact]
        public void TheAdministratorSignsInWithThePinAndSeesTheHeldJobs()
        {
            using (var db = new ZenmeBexDbContext())
            {
                // The held job is stored first so the Print page's list already contains it.
                var jobId = HeldJob(db);
                var auth = new AuthenticationController(new GroupRepository(db), new DeviceRepository(db), new JobRepository(db), null, null, new LicenseInfo(), StaticHolder.Configuration);
                // The device at the request address is known and licensed, so the filter returns
                // null.
                Assert.Null(Enter(auth, "Authentication", null));
                // The device's authentication method is PIN, so the authentication page redirects
                // to the PIN controller.
                var toPin = Assert.IsType<RedirectToRouteResult>(auth.Index());
                Assert.Equal("PinAuthentication", toPin.RouteValues["controller"]);

                var print = new PrintController(new DeviceRepository(db), new JobRepository(db), new LicenseInfo());
                // The Print area needs a signed-in user; with the administrator's principal the
                // filter lets the request through.
                Assert.Null(Enter(print, "Print", SignIn(db, "admin")));
                var list = (HomePrintViewModel)Assert.IsType<ViewResult>(print.Index(new HomePrintViewModel())).Model;
                Assert.Contains(list.Jobs, e => e.Id == jobId);
            }
        }

        [Fact]
        public void AHeldJobIsReleasedFromThePanelToTheQueue()
        {
            using (new PrintReleaseTests.IppRelay())
            using (var db = new ZenmeBexDbContext())
            {
                // HeldJob also makes its node the current one, so the release runs as on the node
                // that spooled the job.
                var jobId = HeldJob(db);
                var print = new PrintController(new DeviceRepository(db), new JobRepository(db), new LicenseInfo());
                // The filter result is not checked here; the following Print call is what is
                // asserted.
                Enter(print, "Print", SignIn(db, "admin"));

                // Releasing the job redirects to the confirmation page while delivery goes on.
                var result = Assert.IsType<RedirectToRouteResult>(print.Print(new HomePrintViewModel { Id = jobId }));

                Assert.Equal("PrintConfirmation", result.RouteValues["action"]);
                // IppChecker asks the queue for the job's state every 15 s.
                var copy = PrintReleaseTests.WaitForCopy(jobId, e => e.State != CopyState.Printing);
                Assert.Equal(CopyState.Printed, copy.State);
                Assert.Equal(JobState.Printed, copy.Job.State);
                Assert.Equal("Panel", copy.Device.Name);
                // After delivery the copy's Name must parse as a positive number.
                Assert.True(int.Parse(copy.Name) > 0);
            }
        }

        [Fact]
        public void AWrongPinIsRefused()
        {
            using (var db = new ZenmeBexDbContext())
            {
                var pin = PinController(db);
                Assert.Null(Enter(pin, "PinAuthentication", null));

                // A wrong PIN returns the page again instead of redirecting.
                Assert.IsType<ViewResult>(pin.Index(new PinViewModel { Pin = "wrong" }));
                // The error is stored under the empty key, which is the model-level error list.
                Assert.NotEmpty(pin.ModelState[string.Empty].Errors);
                // No forms cookie means no sign-in took place.
                Assert.DoesNotContain(FormsAuthentication.FormsCookieName, pin.Response.Cookies.AllKeys);
            }
        }

        [Fact]
        public void AnUnknownOrUnlicensedDeviceGetsNoSignIn()
        {
            using (var db = new ZenmeBexDbContext())
            {
                var auth = new AuthenticationController(new GroupRepository(db), new DeviceRepository(db), new JobRepository(db), null, null, new LicenseInfo(), StaticHolder.Configuration);
                var refused = Assert.IsType<RedirectToRouteResult>(Enter(auth, "Authentication", null, "127.0.0.9"));
                Assert.Equal("InsufficientRights", refused.RouteValues["controller"]);

                // A known device with NoLicense is refused just like an unknown address.
                new DeviceRepository(db).Update(new Device { Name = "Unlicensed", Ip = "127.0.0.8", Vendor = Vendors.NetworkDevice, License = MfpLicense.NoLicense, AuthenticationMethod = AuthenticationMethods.Pin });
                var pin = PinController(db);
                // The ip argument goes into the session, so the filter treats the request as
                // coming from 127.0.0.8.
                refused = Assert.IsType<RedirectToRouteResult>(Enter(pin, "PinAuthentication", null, "127.0.0.8"));
                Assert.Equal("InsufficientRights", refused.RouteValues["controller"]);
            }
        }

        [Fact]
        public void WithoutOtherNodesTheNotifierFallsBackToSingleNodeUntilANodeSyncs()
        {
            using (var db = new ZenmeBexDbContext())
            {
                // A fresh active node becomes this process's node for the notifier.
                ClusterNodeHelper.CurrentNode = Node(db);
            }
            StaticHolder.Configuration.Cluster.Ip = "127.0.0.1";
            // Starts from multi-node mode so the fallback can be observed.
            ClusterNotifierFactory.SingleNode = false;

            // With no other live node to reach, the call switches the factory to single-node mode.
            ClusterNotifierFactory.Create().UpdateHpCardReader("panel-reader", 3);
            Assert.True(ClusterNotifierFactory.SingleNode);
            // In single-node mode Create returns a notifier other than ClusterNotifier.
            Assert.IsNotType<ClusterNotifier>(ClusterNotifierFactory.Create());

            // Another node's card-reader sync, as ClusterNotifier sends it.
            new ClusterNotifyController().Get(ClusterNotifyAction.HpCardSync, JsonConvert.SerializeObject(new HpCardSyncData { Ip = "panel-reader", Ordinal = 7 }));

            // Receiving a sync from another node turns single-node mode off again.
            Assert.False(ClusterNotifierFactory.SingleNode);
            // The card agent's cache is private and static, so it is read by reflection.
            var cache = (ConcurrentDictionary<string, CardReaderInfo>)typeof(CardAgent).GetField("_cache", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            // The synced ordinal is stored as an unsigned value for the reader.
            Assert.Equal(7u, cache["panel-reader"].LastOrdinal);
        }

        /// <summary>
        /// Builds the PIN controller with its authentication service over the same context.
        /// </summary>
        private static PinAuthenticationController PinController(ZenmeBexDbContext db)
        {
            var service = new AuthenticationService(new UserRepository(db), new CredentialRepository(db), StaticHolder.Configuration);
            return new PinAuthenticationController(new GroupRepository(db), service, new DeviceRepository(db), new JobRepository(db), new LicenseInfo());
        }

        /// <summary>
        /// Signs in on the PIN page and returns the principal the application makes from the forms
        /// ticket on the next request (MvcApplication.Application_PostAuthenticateRequest).
        /// </summary>
        internal ZenmeBexPrincipal SignIn(ZenmeBexDbContext db, string pin)
        {
            var controller = PinController(db);
            // The PIN page runs its filter first, as a real request would, with no user signed in.
            Enter(controller, "PinAuthentication", null);
            var result = Assert.IsType<RedirectToRouteResult>(controller.Index(new PinViewModel { Pin = pin }));
            // A successful PIN sign-in redirects to the Print controller.
            Assert.Equal("Print", result.RouteValues["controller"]);
            var ticket = FormsAuthentication.Decrypt(controller.Response.Cookies[FormsAuthentication.FormsCookieName].Value);
            var user = JsonConvert.DeserializeObject<User>(ticket.UserData);
            // The user's Interface value, as a string, is the principal's only role.
            return new ZenmeBexPrincipal(user, new FormsIdentity(ticket), new[] { user.Interface.ToString() });
        }

        /// <summary>
        /// A panel request: the controller's context with a session, then its action filter
        /// (the device by the request's address, the signed-in user, the access check). Returns the
        /// filter's result if it stops the request.
        /// </summary>
        internal static ActionResult Enter(Controller controller, string name, ZenmeBexPrincipal user, string ip = null, string area = "Mfp", string home = null)
        {
            var http = ControllerContextFactory.Attach(controller, "http://localhost/" + area + "/" + name, name, "Index", user, home: home);
            // The action filter reads the area from the route's data tokens.
            controller.RouteData.DataTokens["area"] = area;
            if (ip != null)
            {
                // A device that passed its address once (?ip=) is known by it for the session.
                http.Session["ip"] = ip;
            }
            // The filter context describes the controller's Index action with no parameters,
            // whatever action the test calls afterwards.
            var filter = new ActionExecutingContext(controller.ControllerContext, new ReflectedControllerDescriptor(controller.GetType()).FindAction(controller.ControllerContext, "Index"), new System.Collections.Generic.Dictionary<string, object>());
            // OnActionExecuting is protected, so it is invoked by reflection; it sets
            // filter.Result when it stops the request.
            typeof(Controller).GetMethod("OnActionExecuting", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(controller, new object[] { filter });
            // Null means the filter passed and the caller may call the action.
            return filter.Result;
        }

        /// <summary>
        /// A job spooled on this node and held for the seeded administrator.
        /// </summary>
        internal static long HeldJob(ZenmeBexDbContext db, string title = "panel.ps")
        {
            // Each held job gets a new node, recorded as the current one so the job counts as
            // spooled on this node.
            var node = Node(db);
            ClusterNodeHelper.CurrentNode = node;
            // A random name keeps spool files of different jobs apart.
            var name = Guid.NewGuid().ToString("N") + ".ps";
            File.WriteAllBytes(Path.Combine(StaticHolder.SpoolerDirectory, name), Latin1.GetBytes(PostScript(1)));
            // DataFile holds the name under the spooler directory; the owner is the seeded user 1.
            var job = new Job { Title = title, DataFile = name, Pdl = Pdl.Ps3, Owner = db.Users.Find(1L), Source = node, Received = DateTime.Now, State = JobState.Waiting };
            new JobRepository(db).Update(job);
            return job.Id;
        }

        private static ClusterNode Node(ZenmeBexDbContext db)
        {
            // The node is active, master and seen now, so it counts as a live node; Dispose
            // switches these off again.
            var node = new ClusterNode { Hostname = "panel-" + Guid.NewGuid().ToString("N").Substring(0, 8), Ip = "127.0.0.1", Type = NodeType.Server, Active = true, Master = true, LastAction = DateTime.Now };
            new ClusterNodeRepository(db).Update(node);
            return node;
        }

        public void Dispose()
        {
            using (var db = new ZenmeBexDbContext())
            {
                // The nodes of the held jobs would count as live cluster nodes for ten minutes.
                foreach (var node in db.ClusterNodes.Where(e => e.Hostname.StartsWith("panel-") && e.Active))
                {
                    // Only nodes named with the "panel-" prefix of this class are touched.
                    node.Active = false;
                }
                db.SaveChanges();
            }
            // Deletes the spooler and rules folders with this test's files.
            Directory.Delete(_home, true);
        }
    }
}
