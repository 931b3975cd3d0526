/*
 * Drives the web API controllers through ZenmeBexProvider against the shared test database. For
 * the authentication, flow and mailbox tests, a WebAppSink answers at WebAppSink.Url. It hands
 * each call's method, path, query and body to a lambda that builds a fresh controller on the
 * test's DbContext and returns its reply as a JSON string, so the provider's parsing and the
 * controller's output are checked together. The copy test posts to CopyController directly and
 * reads the price back through new contexts. The last test runs HttpsAuthorizeAttribute on a
 * hand-built action context. The random _tag keeps names, cards and addresses of one run apart
 * from rows left by earlier runs.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using System.Web.Http.Controllers;
using System.Web.Mvc;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Enums;
using ZenmeBex.Dao;
using ZenmeBex.Rules;
using ZenmeBex.ScanBackend;
using ZenmeBex.Service;
using ZenmeBex.Tests.ScanBackend;
using ZenmeBex.Tests.Service;
using ZenmeBex.Web.Api;
using ZenmeBex.Web.Helpers;
using ZenmeBex.Web.License;

namespace ZenmeBex.Tests.Web
{
    /// <summary>
    /// The web application's answers to the service (006): each call made by 006's own provider,
    /// answered by the controller that serves its route.
    /// </summary>
    [Collection("Database")]
    public class ServiceApiTests
    {
        /// <summary>
        /// Eight hex characters of a new GUID, added to names and used to build IP addresses so
        /// this run's rows don't collide with earlier ones in the shared database.
        /// </summary>
        private readonly string _tag = Guid.NewGuid().ToString("N").Substring(0, 8);

        /// <summary>
        /// Runs before every test. The ?? keeps any Config and LicenseInfo another test already set
        /// and fills them only when null, while RuleHolder is replaced each time with one over a
        /// fresh rules directory.
        /// </summary>
        public ServiceApiTests()
        {
            StaticHolder.Configuration = StaticHolder.Configuration ?? new Config();
            StaticHolder.License = StaticHolder.License ?? new LicenseInfo();
            RuleHolder.Instance = new RuleHolder(ScanSupport.NewDirectory("rules"));
        }

        [Fact]
        public void ACardSignsItsUserInAtItsDeviceUntilTheLogoutAndAnUnlicensedDeviceIsRefused()
        {
            using (var db = new ZenmeBexDbContext())
            {
                var ip = "10.7." + (_tag[0] % 200) + "." + (_tag[1] % 200);
                new DeviceRepository(db).Update(new Device { Name = "Reader " + _tag, Ip = ip, Vendor = Vendors.NetworkDevice, License = MfpLicense.Print });
                new DeviceRepository(db).Update(new Device { Name = "Unlicensed " + _tag, Ip = ip + "0", Vendor = Vendors.NetworkDevice, License = MfpLicense.NoLicense });
                var user = ScanSupport.NewUser(db, "card");
                // The card the provider sends as "Card" below; it is saved with the user before
                // any call reaches the controller.
                user.Credentials.Add(new Credential(CredentialType.Card, "C" + _tag));
                new UserRepository(db).Update(user);
                // A factory rather than one instance, so every call gets a new controller. Request
                // and Configuration give the controller a request and configuration behind the
                // HttpResponseMessage it returns.
                Func<AuthenticationController> controller = () => new AuthenticationController(new AuthenticationService(new UserRepository(db), new CredentialRepository(db), StaticHolder.Configuration), new DeviceRepository(db), new GroupRepository(db))
                {
                    Request = new HttpRequestMessage(),
                    Configuration = new HttpConfiguration()
                };

                // The provider's logout arrives as a DELETE with userId and ip in the query, and
                // its return value is serialized. Every other call is the sign-in POST, whose body
                // is an AuthenticationInfo and whose response content is passed back as it is.
                using (new WebAppSink(call => call.Method == "DELETE"
                    ? JsonConvert.SerializeObject(controller().Delete(long.Parse(call.Query["userId"]), call.Query["ip"]))
                    : controller().Post(JsonConvert.DeserializeObject<AuthenticationInfo>(call.Body)).Content.ReadAsStringAsync().Result))
                {
                    var provider = new ZenmeBexProvider(WebAppSink.Url);
                    // PrintAll and Ip travel with the card; the IP is the licensed device's, since
                    // the sign-in is then looked up in AuthHelper by that address.
                    var signedIn = provider.Authenticate(new Dictionary<string, string> { { "Card", "C" + _tag }, { "PrintAll", "True" }, { "Ip", ip } });

                    Assert.Equal(user.Login(), signedIn.Login());
                    // Sign-in state is kept per device IP, which is why Logout names the same ip
                    // and the entry is gone afterwards.
                    Assert.Equal(AuthenticationState.Authenticated, AuthHelper.Get(ip).State);
                    // An unknown card comes back from the provider as null rather than as an
                    // exception.
                    Assert.Null(provider.Authenticate(new Dictionary<string, string> { { "Card", "unknown" }, { "Ip", ip } }));
                    Assert.True(provider.Logout(user.Id, ip));
                    Assert.Null(AuthHelper.Get(ip));
                }

                // Called outside the sink, so the HTTP status and reason phrase are seen as the
                // controller sets them.
                var refused = controller().Post(new AuthenticationInfo { Card = "C" + _tag, Ip = ip + "0" });
                Assert.Equal(HttpStatusCode.Forbidden, refused.StatusCode);
                Assert.Equal("Unlicensed device", refused.ReasonPhrase);
            }
        }

        [Fact]
        public void ThePanelsScanAppGetsTheUsersFlowsTheirParametersAndListsAndKeepsAScansValues()
        {
            using (var db = new ZenmeBexDbContext())
            {
                // A flow with PDF output to the temp folder. The list parameter below is its only
                // non-system parameter, which the Single check on Parameters relies on.
                var flow = ScanSupport.NewFlow(db, ScanSupport.PdfOutput(), ScanSupport.Folder(Path.GetTempPath()));
                // The Configuration JSON maps stored keys to shown values, so "b" stands for
                // "Beta". The key carries the tag so its entry in the parameter file is unique to
                // this run.
                var list = new ScanParameter { Title = "Project", Key = "project" + _tag, Type = ScanParameterType.List, Configuration = "{\"a\":\"Alpha\",\"b\":\"Beta\"}" };
                flow.ScanParameters.Add(new ScanParameterConfiguration { Flow = flow, Parameter = list });
                // Adding the flow to seeded group 1 before saving; Flows(1) below is expected to
                // return it.
                db.Groups.Find(1L).Flows.Add(flow);
                db.SaveChanges();

                // Four routes share one sink and are tested in order. api/Flow takes userId from
                // the query. api/ListItems/{id} reads the id after the 14-character prefix
                // "api/ListItems/". Any other GET is the parameter list for flowId, and the
                // remaining POST stores a scan's values from its JSON body.
                using (new WebAppSink(call => JsonConvert.SerializeObject(
                    call.Path == "api/Flow" ? new FlowController(new UserRepository(db), new GroupRepository(db)).Get(long.Parse(call.Query["userId"]))
                    : call.Path.StartsWith("api/ListItems/") ? new ListItemsController(new ScanParameterRepository(db)).Get(long.Parse(call.Path.Substring(14)))
                    : call.Method == "GET" ? new ParameterController(new ScanFlowRepository(db)).Get(long.Parse(call.Query["flowId"]))
                    : (object)new ParameterController(new ScanFlowRepository(db)).Post(JObject.Parse(call.Body)))))
                {
                    var provider = new ZenmeBexProvider(WebAppSink.Url);

                    // The flow's output format and its scan settings survive the JSON round trip,
                    // with the resolution default expected as the string "300".
                    var listed = provider.Flows(1).Single(e => e.Id == flow.Id);
                    Assert.Equal(Format.Pdf, listed.Output.Format);
                    Assert.Equal("300", listed.ScanSettings.Single(e => e.Parameter.Key == ScanFlow.Resolution).DefaultValue);
                    Assert.Equal(list.Id, provider.Parameters(flow.Id).Single(e => !e.Parameter.System).Parameter.Id);
                    // The list's values come back in the order of its Configuration JSON.
                    Assert.Equal(new[] { "Alpha", "Beta" }, provider.ListItems(list.Id).Values);

                    // A value picked from the list and the device IP are stored together under the
                    // scan id.
                    Assert.True(provider.StoreParameters("S" + _tag + "-1", new Dictionary<string, string> { { list.Key, "b" }, { "DeviceIP", "10.0.0.9" } }));
                    // The file is found through KMDescriptorParser from the id plus ".json", so
                    // the POST and the parser have to agree on where parameters are kept.
                    var stored = JObject.Parse(File.ReadAllText(KMDescriptorParser.ResolveParameterFile("S" + _tag + "-1.json")));
                    Assert.Equal("b", (string)stored[list.Key]);
                    Assert.Equal("10.0.0.9", (string)stored["DeviceIP"]);
                }
            }
        }

        [Fact]
        public void TheServiceReadsEachMailboxWithItsIdAndTheFlowItsMailsGoTo()
        {
            using (var db = new ZenmeBexDbContext())
            {
                // Builds a POP mailbox destination whose connection string is a serialized
                // MailboxConfiguration. The tag in the name keeps the two mailboxes apart from
                // each other and from earlier runs.
                Func<string, Destination> mailbox = user => new Destination
                {
                    Name = user + _tag,
                    Type = DestinationTypes.Mailbox,
                    ConnectionString = JsonConvert.SerializeObject(new MailboxConfiguration { Server = "pop.example", Port = 110, Username = user, Password = "secret" })
                };
                // A mailbox saved on its own and linked to no flow, so it is expected back with
                // FlowId 0.
                var print = mailbox("print");
                new DestinationRepository(db).Update(print);
                var flow = ScanSupport.NewFlow(db, ScanSupport.PdfOutput(), ScanSupport.Folder(Path.GetTempPath()));
                // The second mailbox becomes the Input of a mailbox flow and is saved along with
                // it by SaveChanges, so its entry carries that flow's Id.
                flow.Type = FlowType.Mailbox;
                flow.Input = mailbox("ocr");
                db.SaveChanges();

                // Every call gets MailboxesController's list, whatever the path.
                using (new WebAppSink(call => JsonConvert.SerializeObject(new MailboxesController(new DestinationRepository(db), new ScanFlowRepository(db)).Get())))
                {
                    var mailboxes = new ZenmeBexProvider(WebAppSink.Url).LoadMailboxes();

                    var printing = mailboxes.Single(e => e.Id == print.Id);
                    Assert.Equal(0, printing.FlowId);
                    Assert.Equal("pop.example", printing.Server);
                    // Server and password come out of the connection string JSON unchanged.
                    Assert.Equal("secret", printing.Password);
                    Assert.Equal(flow.Id, mailboxes.Single(e => e.Id == flow.Input.Id).FlowId);
                }
            }
        }

        [Fact]
        public void ACopyCountedAtADeviceIsPricedByItsPriceList()
        {
            // Built like the address in the card test but under 10.8, so this device never shares
            // an address with that one.
            var ip = "10.8." + (_tag[0] % 200) + "." + (_tag[1] % 200);
            using (var db = new ZenmeBexDbContext())
            {
                // One A4 price line, with rates for paper, black and white and colour impressions.
                var prices = new PriceList { Name = "Copy " + _tag, Prices = new List<PriceItem> { new PriceItem { Format = PaperFormat.A4, Paper = 0.1m, BlackwhiteImpression = 0.02m, StandardColourImpression = 0.2m } } };
                // Saved and disposed in its own context, so the controller below has to read the
                // device and its price list from the database.
                new DeviceRepository(db).Update(new Device { Name = "Copier " + _tag, Ip = ip, Vendor = Vendors.KM, PriceList = prices });
            }
            // An A4 copy of 5 black and 1 colour pages, as the service posts it.
            var copy = new Copy { Device = new Device { Ip = ip }, JobOwner = "admin", Title = "Copy " + _tag, Type = JobType.Copy, Finished = DateTime.Now };
            // The expected 0.9 matches 6 sheets × 0.1 paper + 5 × 0.02 black and white + 1 × 0.2
            // colour, that is 0.6 + 0.1 + 0.2.
            copy.Accountings.Add(new Accounting(PaperFormat.A4, 5, 0, 1, 6));
            using (var db = new ZenmeBexDbContext())
            {
                // The copy names its device only by IP, so the controller finds the stored device,
                // and with it the price list, from that address.
                Assert.True(new CopyController(new CopyRepository(db), new UserRepository(db), new DeviceRepository(db), new ProjectRepository(db)).Post(copy));
            }
            using (var db = new ZenmeBexDbContext())
            {
                // A third context reads the stored Accounting back through its copy's tagged
                // title.
                Assert.Equal(0.9m, db.Set<Accounting>().Single(e => e.Copy.Title == "Copy " + _tag).Price);
            }
        }

        [Fact]
        public void AServiceOnThisMachineIsLetInWithoutASignedInUserAndRemoteCallersAreNot()
        {
            // Builds a GET for JobController's Get(int) action and runs the attribute on it. A
            // null Response means the request passes, and any response set is the refusal.
            Func<string, bool, HttpResponseMessage> authorize = (url, local) =>
            {
                var request = new HttpRequestMessage(HttpMethod.Get, url);
                // Web API's IsLocal reads this property as a Lazy<bool>, so setting it decides
                // whether the caller counts as local without a real connection.
                request.Properties["MS_IsLocal"] = new Lazy<bool>(() => local);
                var controller = new HttpControllerDescriptor(new HttpConfiguration(), "Job", typeof(JobController));
                var context = new HttpActionContext(new HttpControllerContext { Request = request, ControllerDescriptor = controller },
                    new ReflectedHttpActionDescriptor(controller, typeof(JobController).GetMethod("Get", new[] { typeof(int) })));
                new HttpsAuthorizeAttribute().OnAuthorization(context);
                return context.Response;
            };

            // A local caller passes over plain HTTP with no signed-in user.
            Assert.Null(authorize("http://127.0.0.1/api/Job/1", true));
            // A remote caller over plain HTTP gets 403.
            Assert.Equal(HttpStatusCode.Forbidden, authorize("http://10.0.0.9/api/Job/1", false).StatusCode);
            // A remote caller over HTTPS with no user gets 401 instead.
            Assert.Equal(HttpStatusCode.Unauthorized, authorize("https://10.0.0.9/api/Job/1", false).StatusCode);
        }
    }
}
