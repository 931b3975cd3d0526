/*
 * Drives the administration controllers against the real database: users, groups, the directory
 * import and its settings, settings, diagnostics, nodes, rules and the Dashboard PIN. Each test
 * gets a fresh temporary home with a logs folder. Its Config points at a config.json there, which
 * does not exist until a save, and StaticHolder and RuleHolder are set to that Config and home.
 * Controllers are built with repositories over a context the test opens and prepared as an admin
 * request by ControllerContextFactory. Most asserts read a JsonResult's data as text through Data.
 * Dispose removes the home.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Principal;
using System.Threading;
using System.Web;
using System.Web.Hosting;
using System.Web.Mvc;
using System.Web.Routing;
using System.Web.SessionState;
using System.Web.Security;
using Newtonsoft.Json;
using Xunit;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Enums;
using ZenmeBex.Dao;
using ZenmeBex.Rules;
using ZenmeBex.Web.Areas.Mfp.Controllers;
using ZenmeBex.Web.Areas.Mfp.Models;
using ZenmeBex.Web.Controllers;
using ZenmeBex.Web.Helpers;
using ZenmeBex.Web.License;
using ZenmeBex.Web.Models;

namespace ZenmeBex.Tests.Web
{
    /// <summary>
    /// The administration's users, groups, settings, diagnostics, nodes and rules, and the
    /// Dashboard's PIN: each request goes to its controller built with the repositories the
    /// container gives it, in a request with the signed-in administrator and a session.
    /// </summary>
    [Collection("Database")]
    public class ManagementPagesTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance per test, so each test has its own home, tag and Config.
        /// </summary>
        private readonly string _home = Path.Combine(Path.GetTempPath(), "zb-manage-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Eight hex characters of a new GUID, used in surnames, names and values so rows from
        /// other runs in the shared database are told apart.
        /// </summary>
        private readonly string _tag = Guid.NewGuid().ToString("N").Substring(0, 8);
        /// <summary>
        /// Shared with every controller the test builds; its Path is set, but the file appears only
        /// when a controller saves.
        /// </summary>
        private readonly Config _config;

        public ManagementPagesTests()
        {
            Directory.CreateDirectory(Path.Combine(_home, "logs"));
            _config = new Config { Path = Path.Combine(_home, "config.json") };
            // Code that reads the static configuration sees this test's Config.
            StaticHolder.Configuration = _config;
            // Rules are kept under this test's home, so the rule test starts from none.
            RuleHolder.Instance = new RuleHolder(_home);
        }

        [Fact]
        public void AUserWithACardAndAPinIsEditedAndSignsInAtThePanelWithThePin()
        {
            // An eight-digit PIN from 10000000 to 99999999, random so runs rarely collide.
            var pin = new Random().Next(10000000, 99999999).ToString();
            using (var db = new ZenmeBexDbContext())
            {
                var created = Users(db).Create(new UserEditModel
                {
                    User = new User { Name = "Paula", Surname = _tag, Department = new Department { Id = 1 } },
                    Credentials = new List<Credential> { new Credential(CredentialType.Card, "C" + _tag), new Credential(CredentialType.PIN, pin) }
                });
                // A second user with the same card value; its create is refused with the
                // not-unique message, so it is never saved.
                var taken = Users(db).Create(new UserEditModel
                {
                    User = new User { Name = "Twin", Surname = _tag, Department = new Department { Id = 1 } },
                    Credentials = new List<Credential> { new Credential(CredentialType.Card, "C" + _tag) }
                });

                Assert.Contains("success = True", Data(created));
                Assert.Contains($"with value 'C{_tag}' because it is not unique", Data(taken));
            }
            using (var db = new ZenmeBexDbContext())
            {
                // Single works because the refused second user was not saved under this surname.
                var user = db.Users.Include("Credentials").Single(e => e.Surname == _tag);
                // Copies of the stored credentials that keep their Id, posted back with the edit
                // as a form would.
                var credentials = user.Credentials.Select(e => new Credential(e.Type, e.Value) { Id = e.Id }).ToList();
                // An empty default-project credential is added; the edit still succeeds with it.
                credentials.Add(new Credential { Type = CredentialType.DefaultProject });
                Assert.Contains("success = True", Data(Users(db).Edit(new UserEditModel { User = new User { Id = user.Id, Name = "Paulina", Surname = _tag, Department = new Department { Id = 1 } }, Credentials = credentials })));
            }
            using (var db = new ZenmeBexDbContext())
            {
                foreach (var other in db.Devices.Where(e => e.Ip == "127.0.0.1" && e.Active))
                {
                    other.Active = false;
                }
                db.SaveChanges();
                // A device that signs users in by PIN and has the Print licence.
                new DeviceRepository(db).Update(new Device { Name = "Panel", Ip = "127.0.0.1", Vendor = Vendors.NetworkDevice, License = MfpLicense.Print, AuthenticationMethod = AuthenticationMethods.Pin });
                var service = new AuthenticationService(new UserRepository(db), new CredentialRepository(db), _config);
                var panel = new PinAuthenticationController(new GroupRepository(db), service, new DeviceRepository(db), new JobRepository(db), new LicenseInfo());
                Assert.Null(PanelTests.Enter(panel, "PinAuthentication", null));

                // A correct PIN redirects to the Print controller.
                var result = Assert.IsType<RedirectToRouteResult>(panel.Index(new PinViewModel { Pin = pin }));

                Assert.Equal("Print", result.RouteValues["controller"]);
                // The forms cookie names the user by the edited first name and the surname, which
                // shows the edit was stored.
                Assert.Equal("Paulina " + _tag, FormsAuthentication.Decrypt(panel.Response.Cookies[FormsAuthentication.FormsCookieName].Value).Name);
            }
        }

        [Fact]
        public void TheDirectoryImportIsRefusedWithTheCodesMessage()
        {
            // Mono's System.DirectoryServices.Protocols does not implement LdapConnection.
            _config.Ads.Add(new AdConfig { Source = CredentialSource.Ldap0, Type = LdapType.OpenLdap, Domain = "127.0.0.1" });
            using (var db = new ZenmeBexDbContext())
            {
                // The import reads the directory list from this Config, which holds the one LDAP
                // entry added above.
                var import = new UserImportController(new EventLogRepository(db), _config);
                ControllerContextFactory.Admin(import, "UserImport/Begin", home: _home);
                // Begin only starts the import and returns at once.
                Assert.Contains("Started", Data(import.Begin()));
                // The result is static and starts as Unknown; polling 240 times 250 ms waits up to
                // 60 seconds for the import to end.
                for (var i = 0; i < 240 && UserImportController.Result.Status == "Unknown"; i++)
                {
                    Thread.Sleep(250);
                }
                Assert.Equal("Error", UserImportController.Result.Status);
            }
            using (var db = new ZenmeBexDbContext())
            {
                var events = (List<EventLog>)Assert.IsType<ViewResult>(new EventLogController(new EventLogRepository(db)).UserImport()).Model;
                // The failure is logged as a warning with this message.
                Assert.Equal("Error while connecting to source and loading users: Error during connection to LDAP...", events.First(e => e.Level == EventLevel.Warning).Value);
            }
        }

        [Fact]
        public void ADirectorysPasswordLeftEmptyInTheFormKeepsTheSavedOne()
        {
            // The stored entry holds a password; the form posted below leaves it empty.
            var saved = new AdConfig { Source = CredentialSource.Ldap0, Type = LdapType.OpenLdap, Domain = "127.0.0.1" };
            saved.Credentials.Password = "bind-" + _tag;
            _config.Ads.Add(saved);
            using (var db = new ZenmeBexDbContext())
            {
                var import = ControllerContextFactory.Admin(new UserImportController(new EventLogRepository(db), _config), "UserImport/SaveAdChanges", home: _home);
                import.SaveAdChanges(new ConfigViewModel { AdConfig = new List<AdConfig> { new AdConfig { Source = CredentialSource.Ldap0, Type = LdapType.OpenLdap, Domain = "ldap.local" } } });
            }

            // Read back from the config file the save wrote; Single shows the entry was replaced
            // rather than added.
            var posted = JsonConvert.DeserializeObject<Config>(File.ReadAllText(_config.Path)).Ads.Single();
            Assert.Equal("ldap.local", posted.Domain);
            // The empty password in the form kept the saved one, while the domain took the posted
            // value.
            Assert.Equal("bind-" + _tag, posted.Credentials.Password);
        }

        [Fact]
        public void TheSettingsAreSavedAndReadBackThroughTheApi()
        {
            // A port of "abc" cannot bind to a number, so this form is refused.
            var refused = ControllerContextFactory.Admin(new ConfigController(_config), "Config/Index",
                new NameValueCollection { { "SkinConfig.WelcomeMessage", "Refused " + _tag }, { "MailConfig.Port", "abc" } }, _home);
            var config = ControllerContextFactory.Admin(new ConfigController(_config), "Config/Index",
                new NameValueCollection { { "SkinConfig.WelcomeMessage", "Hello " + _tag }, { "MailConfig.Port", "2525" } }, _home);

            // A refused save returns the form view with Error set, and the API keeps the old
            // welcome message.
            Assert.True(((ConfigViewModel)Assert.IsType<ViewResult>(refused.Save()).Model).Error);
            Assert.NotEqual("Refused " + _tag, new ZenmeBex.Web.Api.ConfigController(_config).Get().Skin.WelcomeMessage);
            // A refused save writes no config file.
            Assert.False(File.Exists(_config.Path));
            // A valid save redirects.
            Assert.IsType<RedirectToRouteResult>(config.Save());

            Assert.Equal("Hello " + _tag, new ZenmeBex.Web.Api.ConfigController(_config).Get().Skin.WelcomeMessage);
            // The config file now holds both posted values, the port parsed as a number.
            var saved = JsonConvert.DeserializeObject<Config>(File.ReadAllText(_config.Path));
            Assert.Equal("Hello " + _tag, saved.Skin.WelcomeMessage);
            Assert.Equal(2525, saved.Mail.Port);
        }

        [Fact]
        public void ADeletedUserIsAnonymised()
        {
            long id;
            using (var db = new ZenmeBexDbContext())
            {
                id = NewUser(db, "Gdpr").Id;
                // Delete is carried out before the anonymisation that follows.
                Assert.Contains("success = True", Data(Users(db).Delete(id)));
            }
            using (var db = new ZenmeBexDbContext())
            {
                // Called on a separate context so the assert below reads the stored result.
                new GdprController(new UserRepository(db), new CredentialRepository(db), new JobRepository(db), new CopyRepository(db)).AnonymizeUser(id);
            }
            using (var db = new ZenmeBexDbContext())
            {
                var user = db.Users.Include("Credentials").Single(e => e.Id == id);
                Assert.Equal("GDPR", user.Surname);
                // The user had no credential before, and after anonymisation holds exactly one,
                // starting with "gdpr".
                Assert.StartsWith("gdpr", user.Credentials.Single().Value);
            }
        }

        [Fact]
        public void AGroupGivesItsMembersAFlow()
        {
            long first, second, flow;
            using (var db = new ZenmeBexDbContext())
            {
                first = NewUser(db, "Gita").Id;
                second = NewUser(db, "Gert").Id;
                var scanFlow = new ScanFlow { Name = "Flow " + _tag, Enabled = true };
                new ScanFlowRepository(db).Update(scanFlow);
                flow = scanFlow.Id;
            }
            using (var db = new ZenmeBexDbContext())
            {
                // Members are given by Id only and the flow by its Id.
                var created = Groups(db).Create(new GroupEditViewModel { Group = new Group { Name = "Team " + _tag, Users = { new User { Id = first }, new User { Id = second } } }, AllowedFlows = new[] { flow } });

                Assert.Equal("{ success = True }", Data(created));
            }
            using (var db = new ZenmeBexDbContext())
            {
                var id = db.Groups.Single(e => e.Name == "Team " + _tag).Id;
                var form = (GroupEditViewModel)Assert.IsType<ViewResult>(Groups(db).Edit(id)).Model;
                Assert.Equal(new[] { first, second }, form.Group.Users.Select(e => e.Id).OrderBy(e => e));
                // The edit drops the second member and keeps the flows the form showed as enabled.
                var edited = new GroupEditViewModel { Group = new Group { Name = "Team " + _tag, Description = "one member", Users = { new User { Id = first } } }, AllowedFlows = form.FlowsToEnable().Select(e => e.Id).ToArray() };
                Assert.Equal("{ success = True }", Data(Groups(db).Edit(id, edited)));
            }
            using (var db = new ZenmeBexDbContext())
            {
                // Access evaluates what each user gets through their groups; only the remaining
                // member gets the flow.
                var member = (GroupEvaluate)Assert.IsType<ViewResult>(Groups(db).Access(first)).Model;
                var former = (GroupEvaluate)Assert.IsType<ViewResult>(Groups(db).Access(second)).Model;

                Assert.Contains(member.Groups(), e => e.Description == "one member");
                Assert.Contains(member.ScanFlows(), e => e.Id == flow);
                Assert.DoesNotContain(former.ScanFlows(), e => e.Id == flow);
            }
        }

        [Fact]
        public void MassGenerationGivesPinsToTheDepartmentsUsersWithoutOne()
        {
            long department;
            using (var db = new ZenmeBexDbContext())
            {
                var mass = new Department { Title = "Mass " + _tag, Active = true };
                new DepartmentRepository(db).Update(mass);
                department = mass.Id;
                NewUser(db, "Ada", mass);
                NewUser(db, "Bob", mass);
                // An eight-digit PIN: "5" followed by a number from 1000000 to 9999999.
                NewUser(db, "Cid", mass).Credentials.Add(new Credential(CredentialType.PIN, "5" + new Random().Next(1000000, 9999999)));
                db.SaveChanges();
            }
            using (var db = new ZenmeBexDbContext())
            {
                var controller = new UserMassActionController(new UserRepository(db), new CredentialRepository(db), new DepartmentRepository(db), _config);
                ControllerContextFactory.Admin(controller, "UserMassAction/Index", home: _home);

                // Only users without a PIN get one, eight digits long.
                controller.Index(new MassPinGenerationViewModel { DepartmentId = department, OnlyWithoutPin = true, OnlyWithoutCard = true, Length = 8 });

                // Two of the three users had no PIN.
                Assert.Equal("PIN has been generated for 2 users.", controller.ViewBag.Message);
            }
            using (var db = new ZenmeBexDbContext())
            {
                var pins = db.Users.Include("Credentials").Where(e => e.Department.Id == department).ToList().ToDictionary(e => e.Name, e => e.Credentials.Where(c => c.Type == CredentialType.PIN).Select(c => c.Value).ToList());
                Assert.Matches("^[0-9]{8}$", Assert.Single(pins["Ada"]));
                Assert.Matches("^[0-9]{8}$", Assert.Single(pins["Bob"]));
                // The user who had a PIN keeps their single one.
                Assert.Single(pins["Cid"]);
            }
        }

        [Fact]
        public void TheUnauthorizedAccessesListTheCardsNoUserHolds()
        {
            using (var db = new ZenmeBexDbContext())
            {
                // As hp/CardAgent logs an unknown card, and the Epson panel a card that signed in.
                new EventLogRepository(db).Update(new EventLog { Value = "R" + _tag, Source = EventSource.CardLogin });
                new EventLogRepository(db).Update(new EventLog { Value = "K" + _tag, Source = EventSource.CardLogin, Level = EventLevel.Info, User = db.Users.Find(1L) });
            }
            using (var db = new ZenmeBexDbContext())
            {
                // The list holds card logins no user holds, so the one tied to a user is left out.
                var list = (List<EventLog>)Assert.IsType<ViewResult>(new EventLogController(new EventLogRepository(db)).Index()).Model;

                Assert.Contains(list, e => e.Value == "R" + _tag);
                Assert.DoesNotContain(list, e => e.Value == "K" + _tag);
            }
        }

        [Fact]
        public void TheLogCenterShowsTheWebLogAndDownloadsTheLogs()
        {
            // Today's web log under the home's logs folder, where the diagnostics controller looks
            // for the home given below.
            var log = Path.Combine(_home, "logs", $"zenmebex.{DateTime.Now:yyyy-MM-dd}.log");
            File.WriteAllText(log, "web log " + _tag);
            var diagnostic = ControllerContextFactory.Admin(new DiagnosticController(), "Diagnostic/Index", home: _home);

            Assert.Equal(log, Assert.IsType<FilePathResult>(diagnostic.ShowLog(LogType.Web, null)).FileName);
            // A download of one day of web logs returns a zip holding this file unchanged.
            var download = Assert.IsType<FilePathResult>(diagnostic.DownloadLog(new DownloadLogViewModel { Type = LogType.Web, Days = 1 }));
            Assert.Equal("zenmebex.zip", download.FileDownloadName);
            using (var zip = ZipFile.OpenRead(download.FileName))
            {
                Assert.Equal("web log " + _tag, new StreamReader(Assert.Single(zip.Entries, e => e.Name == Path.GetFileName(log)).Open()).ReadToEnd());
            }
        }

        [Fact]
        public void ANodeOfTheListIsRenamed()
        {
            using (var db = new ZenmeBexDbContext())
            {
                var node = new ClusterNode { Hostname = "node-" + _tag, Ip = "http://127.0.0.9:8016", Type = NodeType.PrintingNode };
                new ClusterNodeRepository(db).Update(node);
                // The form carries the new hostname, which Edit binds when its model argument is
                // null.
                var nodes = ControllerContextFactory.Admin(new NodesController(new ClusterNodeRepository(db)), "Nodes/Edit", new NameValueCollection { { "Hostname", "renamed-" + _tag } }, _home);

                // Filtering by the tag finds just the node saved above.
                var listed = (NodeIndexViewModel)Assert.IsType<ViewResult>(nodes.Index(new NodeIndexViewModel { Name = _tag })).Model;
                // Editing returns the partial view for one row of the node list.
                var row = Assert.IsType<PartialViewResult>(nodes.Edit(node.Id, null));

                Assert.Equal(node.Id, Assert.Single(listed.Nodes).Id);
                Assert.Equal("_NodeRow", row.ViewName);
            }
            using (var db = new ZenmeBexDbContext())
            {
                Assert.Single(db.ClusterNodes, e => e.Hostname == "renamed-" + _tag);
            }
        }

        [Fact]
        public void ARuleIsListedInItsContextAndRemoved()
        {
            using (var db = new ZenmeBexDbContext())
            {
                var node = new ClusterNode { Hostname = "rules-" + _tag, Ip = "http://127.0.0.9:8016", Type = NodeType.PrintingNode };
                new ClusterNodeRepository(db).Update(node);
                // The rule controller works on this current node.
                ClusterNodeHelper.CurrentNode = node;
                var rules = new RuleController(new UserRepository(db), new DepartmentRepository(db), new DeviceRepository(db), new GroupRepository(db), new ClusterNodeRepository(db), new DestinationRepository(db));
                ControllerContextFactory.Admin(rules, "Rule/Index", home: _home);
                var name = "Secret " + _tag;

                Assert.Contains("success = True", Data(rules.Edit(new RuleEditViewModel
                {
                    Context = RuleContext.BeforePrint,
                    Name = name,
                    Conditions = new List<Condition> { new Condition { Identifier = Field.JobTitle, Operator = Operator.Contains, Value = "secret" } },
                    Actions = new List<ZenmeBex.Web.Models.Action> { new ZenmeBex.Web.Models.Action { Identifier = Actions.ForceBw } }
                })));
                var added = (RuleViewModel)Assert.IsType<ViewResult>(rules.Index()).Model;
                // Rules are deleted by the hash of their name and their context.
                Assert.Contains("success = True", Data(rules.Delete(name.GetHashCode(), RuleContext.BeforePrint)));
                var removed = (RuleViewModel)Assert.IsType<ViewResult>(rules.Index()).Model;

                // The new rule is listed under its own context, and the other contexts stay empty
                // because the rule folder is fresh.
                Assert.Contains(added.Rules[RuleContext.BeforePrint], e => e.Name == name);
                Assert.Empty(added.Rules[RuleContext.Login]);
                Assert.Empty(added.Rules[RuleContext.ReleaseJob]);
                Assert.Empty(removed.Rules[RuleContext.BeforePrint]);
            }
        }

        [Fact]
        public void TheDashboardGivesTheSignedInUserAPin()
        {
            using (var db = new ZenmeBexDbContext())
            {
                var user = NewUser(db, "Dora");
                var dashboard = new DashboardController(new LicenseInfo(), new UserRepository(db), new DeviceRepository(db), new DepartmentRepository(db),
                    new ScanFlowRepository(db), new GroupRepository(db), new AccountingRepository(db), new DestinationRepository(db), new CredentialRepository(db));
                // A plain user with the User role is signed in, not the administrator.
                ControllerContextFactory.Attach(dashboard, "http://localhost/Dashboard/GeneratePin", "Dashboard", "GeneratePin", new ZenmeBexPrincipal(user.Id, new GenericIdentity(user.UserName), new[] { "User" }), home: _home);

                var pin = Assert.IsType<ContentResult>(dashboard.GeneratePin()).Content;

                // The PIN is six digits, returned as plain content.
                Assert.Matches("^[0-9]{6}$", pin);
                // Single shows the user now holds exactly this one PIN.
                Assert.Equal(pin, db.Credentials.Single(e => e.User.Id == user.Id && e.Type == CredentialType.PIN).Value);
            }
        }

        /// <summary>
        /// A new controller on each call, over the caller's context, set up as an admin request.
        /// </summary>
        private UserController Users(ZenmeBexDbContext db)
        {
            return ControllerContextFactory.Admin(new UserController(new UserRepository(db), new DepartmentRepository(db), new CredentialRepository(db), new EventLogRepository(db), new GroupRepository(db), _config), "User/Index", home: _home);
        }

        private GroupController Groups(ZenmeBexDbContext db)
        {
            return ControllerContextFactory.Admin(new GroupController(new GroupRepository(db), new UserRepository(db), new DepartmentRepository(db), new ScanFlowRepository(db), new DestinationRepository(db), new ProjectRepository(db)), "Group/Index", home: _home);
        }

        /// <summary>
        /// Saved without credentials; with no department given, department 1 is used.
        /// </summary>
        private User NewUser(ZenmeBexDbContext db, string name, Department department = null)
        {
            var user = new User { Name = name, Surname = _tag, Department = department ?? db.Departments.Find(1L), UpdatedAt = DateTime.Now };
            new UserRepository(db).Update(user);
            return user;
        }

        /// <summary>
        /// The data are anonymous objects, whose ToString gives text such as "{ success = True }",
        /// so asserts match on that text.
        /// </summary>
        private static string Data(ActionResult result)
        {
            return Assert.IsType<JsonResult>(result).Data.ToString();
        }

        /// <summary>
        /// Removes the home recursively, with config.json, the logs and the rules.
        /// </summary>
        public void Dispose()
        {
            Directory.Delete(_home, true);
        }
    }
}
