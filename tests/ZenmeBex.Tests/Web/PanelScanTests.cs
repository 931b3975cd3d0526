/*
 * Drives the scan pages of the Mfp and Terminal areas against fake devices listening on loopback,
 * using the shared database. The constructor switches off any active device at the fake's address
 * and stores a new one that uses PIN authentication. Each test gets a signed-in controller from
 * Controller<T>, calls an action, and checks the JSON requests the fake listener captured or the
 * template body the other fake device received. Two tests pass a scan file to ScanSupport.Run and
 * expect output.pdf in the flow's target folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Web.Mvc;
using System.Web.Security;
using System.Xml.Linq;
using Newtonsoft.Json.Linq;
using Xunit;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Enums;
using ZenmeBex.Dao;
using ZenmeBex.Tests.ScanBackend;
using ZenmeBex.Web.Areas.Mfp.Controllers;
using ZenmeBex.Web.Areas.Mfp.Models;
using ZenmeBex.Web.Helpers;
using ZenmeBex.Web.License;
using Terminal = ZenmeBex.Web.Areas.Terminal.Controllers;

namespace ZenmeBex.Tests.Web
{
    /// <summary>
    /// The panel of an Epson device played on loopback (port of this test): its sign-in form, the
    /// signed-in administrator's flows, the scan of a flow started on the device, and its end.
    /// </summary>
    [Collection("Database")]
    public class PanelScanTests : IDisposable
    {
        /// <summary>
        /// The stored device and the fake listener share this host and port, so the controllers'
        /// device requests reach the fake.
        /// </summary>
        private const string EpsonIp = "127.0.0.1:18581";

        private readonly PanelTests _panel = new PanelTests();

        public PanelScanTests()
        {
            StaticHolder.Configuration.Ftp.Server = "127.0.0.1";
            using (var db = new ZenmeBexDbContext())
            {
                // Earlier active devices at this address are switched off before the new one is
                // stored, leaving only it active there.
                foreach (var other in db.Devices.Where(e => e.Ip == EpsonIp && e.Active))
                {
                    other.Active = false;
                }
                db.SaveChanges();
                new DeviceRepository(db).Update(new Device { Name = "Epson", Ip = EpsonIp, Vendor = Vendors.Epson, License = MfpLicense.Full, AuthenticationMethod = AuthenticationMethods.Pin });
            }
        }

        [Fact]
        public void TheUserSeesTheFlowsOfTheirGroupsAndTheScanStartsOnTheDevice()
        {
            using (var epson = new FakeEpson())
            using (var db = new ZenmeBexDbContext())
            {
                // The first flow belongs to the group with id 1 and the second to no group, so
                // only the first may appear in the user's list.
                var flow = Flow(db, true);
                var other = Flow(db, false);
                // The resolution must be editable for the user's choice of 600 to replace the
                // flow's own value.
                flow.ScanParameters.Single(e => e.Parameter.Key == ScanFlow.Resolution).Editable = true;
                db.SaveChanges();
                var scan = Controller<ScanController>(db);

                var list = (HomeScanViewModel)Assert.IsType<ViewResult>(scan.Index()).Model;
                Assert.Contains(list.Workflows, e => e.Id == flow.Id);
                Assert.DoesNotContain(list.Workflows, e => e.Id == other.Id);

                // The resolution the user chose on the flow's form (its Setting editor).
                var result = Assert.IsType<ViewResult>(scan.FlowDetail(new FlowDetailViewModel { Id = flow.Id, Settings = new List<Setting> { new Setting { Key = ScanFlow.Resolution, Value = "600" } } }));

                // Without a separate setting, FlowDetail answers with the PerformScan view and
                // Separate false.
                Assert.Equal("PerformScan", result.ViewName);
                Assert.False(((PerformScanViewModel)result.Model).Separate);
                // The device scans to the server's FTP under a name that tells the scan processing
                // whose scan it is, from which device, by which flow.
                var request = epson.Requests.Single();
                // Example: device id 5 and flow 9 give "epson_1_5_9__". The final part is empty; a
                // separated scan ends the name with its code, as the Terminal test shows.
                Assert.Equal($"epson_1_{scan.Device.Id}_{flow.Id}__", (string)request["file_parameters"]["file_header_name"]);
                Assert.Equal("ftp://127.0.0.1", (string)request["folder_parameters"]["destination"]);
                Assert.Equal(600, (int)request["scan_parameters"]["resolution"]);
            }
        }

        [Fact]
        public void AXeroxIsGivenATemplateOfTheChosenSettingsWhoseScanReachesTheFlowsFolder()
        {
            // The port matches the one the fake device below listens on.
            const string xeroxIp = "127.0.0.1:18582", ns = "http://www.xerox.com/webservices/office/template_management/1";
            var target = ScanSupport.NewDirectory("xerox-folder");
            // The fake returns a checksum to GetTemplateRequest and an empty
            // ReplaceTemplateResponse to any other request.
            using (var xerox = new XeroxTests.FakeXeroxDevice(18582, request => request.Contains("GetTemplateRequest")
                ? $"<GetTemplateResponse xmlns=\"{ns}\"><TemplateChecksum>c1</TemplateChecksum></GetTemplateResponse>" : $"<ReplaceTemplateResponse xmlns=\"{ns}\"/>"))
            using (var db = new ZenmeBexDbContext())
            {
                new DeviceRepository(db).Update(new Device { Name = "Xerox", Ip = xeroxIp, Vendor = Vendors.Xerox, License = MfpLicense.Full, AuthenticationMethod = AuthenticationMethods.Pin });
                var flow = ScanSupport.NewFlow(db, ScanSupport.PdfOutput(), ScanSupport.Folder(target));
                flow.ScanParameters.Single(e => e.Parameter.Key == ScanFlow.Resolution).Editable = true;
                db.Groups.Find(1L).Flows.Add(flow);
                db.SaveChanges();

                // The controller is entered with this device's address, so the template-based
                // device gets the scan instead of the JSON listener.
                var result = Assert.IsType<ViewResult>(Controller<ScanController>(db, xeroxIp).FlowDetail(new FlowDetailViewModel { Id = flow.Id, Settings = new List<Setting> { new Setting { Key = ScanFlow.Resolution, Value = "600" } } }));

                Assert.Equal("PerformScan", result.ViewName);
                // The template replaces the device's odScan.xst, which the panel's script starts.
                var template = XDocument.Parse(xerox.Body).Descendants(XName.Get("templateContent", ns)).Single().Value;
                Assert.Contains("Resolution = RES_600X600;", template);
                // The device's job log keeps the template's metadata: whose scan it is, by which flow.
                var scan = Path.Combine(ScanSupport.NewDirectory("xerox"), "odScan.xst");
                File.WriteAllText(scan, template);
                File.WriteAllBytes(Path.Combine(Path.GetDirectoryName(scan), "scan.pdf"), ScanSupport.Pdf);
                ScanSupport.Run(scan, ScanSupport.Config());
                Assert.Equal(new[] { "output.pdf" }, ScanSupport.Names(target));
            }
        }

        [Fact]
        public void TheTerminalAnswersASeparatedScanWithItsCodeAndARefusedOneWithNoPages()
        {
            using (var epson = new FakeEpson())
            using (var db = new ZenmeBexDbContext())
            {
                var flow = Flow(db, true);
                // The panel's form, as each press of its scan button posts it.
                Func<FlowDetailViewModel> model = () => new FlowDetailViewModel { Id = flow.Id, Settings2 = new Dictionary<string, string>
                    { { "set_resolution", "300" }, { "set_sides", "simplex" }, { "set_color", "full" }, { "set_size", "A4" }, { "set_separate", "true" } } };

                // The Terminal FlowDetail answers JSON. A started scan reports Pages 1 and a
                // 32-character Code.
                var started = JObject.FromObject(((JsonResult)Controller<Terminal.ScanController>(db).FlowDetail(model())).Data);
                Assert.Equal(1, (int)started["Pages"]);
                Assert.Equal(32, ((string)started["Code"]).Length);
                // The code given to the caller is the last part of the file name the device was
                // told to use.
                Assert.EndsWith("_" + started["Code"], (string)epson.Requests.Single()["file_parameters"]["file_header_name"]);

                // Once Refuse is set, the fake answers with an error, and the answer reports Pages
                // -1 and a null Code.
                epson.Refuse = true;
                var refused = JObject.FromObject(((JsonResult)Controller<Terminal.ScanController>(db).FlowDetail(model())).Data);
                Assert.Equal(-1, (int)refused["Pages"]);
                Assert.Equal(JTokenType.Null, refused["Code"].Type);
            }
        }

        [Fact]
        public void AnEpsonScansFileReachesTheFlowsFolderByItsNameAndASeparatedScanEnds()
        {
            var target = ScanSupport.NewDirectory("epson-folder");
            using (var db = new ZenmeBexDbContext())
            {
                // This flow belongs to no group; the file name alone leads the scan processing to
                // it.
                var flow = ScanSupport.NewFlow(db, ScanSupport.PdfOutput(), ScanSupport.Folder(target));
                var scan = Controller<ScanController>(db);

                // The device scans to the server's FTP folder under the name the panel gave it.
                // Only the file name carries the ids, so an underscore in the folder changes none.
                var file = Path.Combine(ScanSupport.NewDirectory("ftp_in"), $"epson_1_{scan.Device.Id}_{flow.Id}___0001.pdf");
                File.WriteAllBytes(file, ScanSupport.Pdf);
                ScanSupport.Run(file, ScanSupport.Config());
                Assert.Equal(new[] { "output.pdf" }, ScanSupport.Names(target));

                // A separated scan ends with the number of its parts beside them for the scan back end.
                var code = Guid.NewGuid().ToString("N");
                // End redirects and writes the part count into a ".end" file in the code's folder
                // under the temp path. Here that count is "2".
                Assert.IsType<RedirectToRouteResult>(scan.End(code, 2));
                Assert.Equal("2", File.ReadAllText(Path.Combine(Path.GetTempPath(), "zenmebex", code, ".end")));
            }
        }

        [Fact]
        public void TheSignInFormRefusesAWrongPinAndSignsTheUserInHereAndAtTheDevice()
        {
            using (var epson = new FakeEpson())
            using (var db = new ZenmeBexDbContext())
            {
                StaticHolder.License = new LicenseInfo();
                var service = new AuthenticationService(new UserRepository(db), new CredentialRepository(db), StaticHolder.Configuration);
                var auth = new Terminal.AuthenticationController(new GroupRepository(db), new DeviceRepository(db), new JobRepository(db), service, null, new LicenseInfo(), StaticHolder.Configuration);
                // Enter must return null for this controller on the device's address in the
                // Terminal area.
                Assert.Null(PanelTests.Enter(auth, "Authentication", null, EpsonIp, "Terminal"));

                // A wrong PIN answers "fail" and sets no cookie.
                Assert.Equal("fail", ((JsonResult)auth.Epson(new AuthenticationInfo { Pin = "wrong" })).Data);
                Assert.Empty(auth.Response.Cookies);
                Assert.Equal("ok", ((JsonResult)auth.Epson(new AuthenticationInfo { Pin = "admin" })).Data);

                Assert.Contains(FormsAuthentication.FormsCookieName, auth.Response.Cookies.AllKeys);
                // A successful sign-in also sends the device exactly one login request carrying
                // the user's login as sso_user_id.
                var authorize = epson.Requests.Single();
                Assert.Equal("login", (string)authorize["action"]);
                Assert.Equal("admin", (string)authorize["sso_user_id"]);
                // Removing the device's session keeps it from reaching later tests at this
                // address.
                AuthHelper.Remove(EpsonIp);
            }
        }

        /// <summary>
        /// Signs "admin" in and creates T through the nine-argument constructor shared by
        /// ScanController and its Terminal subclass. It enters the controller at the given address
        /// with the web application's folder as home, and requires Enter to return null.
        /// </summary>
        private T Controller<T>(ZenmeBexDbContext db, string ip = EpsonIp) where T : ScanController
        {
            var user = _panel.SignIn(db, "admin");
            var controller = (T)Activator.CreateInstance(typeof(T), new CredentialRepository(db), new ScanFlowRepository(db), new GroupRepository(db), new UserRepository(db),
                new ScanParameterRepository(db), new DeviceRepository(db), new JobRepository(db), StaticHolder.Configuration, new LicenseInfo());
            Assert.Null(PanelTests.Enter(controller, "Scan", user, ip, home: PanelPagesTests.App));
            return controller;
        }

        /// <summary>
        /// A flow with the system scan settings, given to the group Everyone or to no group.
        /// </summary>
        private static ScanFlow Flow(ZenmeBexDbContext db, bool everyone)
        {
            var flow = ScanSupport.NewFlow(db, ScanSupport.PdfOutput(), ScanSupport.Folder(Path.GetTempPath()));
            if (everyone)
            {
                // Group id 1 is the group the class comment calls Everyone.
                db.Groups.Find(1L).Flows.Add(flow);
                db.SaveChanges();
            }
            return flow;
        }

        public void Dispose()
        {
            _panel.Dispose();
        }

        /// <summary>
        /// The Epson panel's API: takes scan/tofolder requests, or refuses them.
        /// </summary>
        private sealed class FakeEpson : IDisposable
        {
            /// <summary>
            /// Listens under a fixed path below the device's address; only requests to that path
            /// reach it.
            /// </summary>
            private readonly HttpListener _listener = new HttpListener();

            /// <summary>
            /// Filled by the listener thread. Each body is added before the answer is written, so
            /// it is present once the controller's call to the device has returned.
            /// </summary>
            public readonly List<JObject> Requests = new List<JObject>();

            /// <summary>
            /// Read by the listener for each request. When true, the body is not recorded and an
            /// invalid-token error is returned.
            /// </summary>
            public bool Refuse;

            public FakeEpson()
            {
                _listener.Prefixes.Add("http://" + EpsonIp + "/epsonhello/");
                _listener.Start();
                // A background thread does not keep the test process alive after the tests end.
                new Thread(Listen) { IsBackground = true }.Start();
            }

            private void Listen()
            {
                try
                {
                    while (true)
                    {
                        // GetContext blocks until a request arrives. It throws once the listener
                        // is closed, which ends the loop through the catch below.
                        var context = _listener.GetContext();
                        if (!Refuse)
                        {
                            Requests.Add(JObject.Parse(new StreamReader(context.Request.InputStream).ReadToEnd()));
                        }
                        var answer = Refuse ? "{\"error\":\"invalid_access_token\"}" : "{\"error\":\"none\",\"job_id\":7}";
                        var bytes = System.Text.Encoding.UTF8.GetBytes(answer);
                        context.Response.ContentType = "application/json";
                        context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                        context.Response.Close();
                    }
                }
                catch (Exception)
                {
                    // closed
                }
            }

            public void Dispose()
            {
                // Closing the listener makes the blocked GetContext throw, so the listening thread
                // ends.
                _listener.Close();
            }
        }
    }
}
