/*
 * Exercises the panel controllers of the Mfp and Terminal areas directly against the shared
 * database. Each test builds a context and repositories over it, creates a controller, prepares it
 * with PanelTests.Enter, and asserts on the action result, the response cookies or the stored
 * rows. Several tests change the loopback panel device's authentication method or vendor and save
 * it, so that device state is shared through the "Database" collection. Tests that create an
 * AuthHelper session for the device remove it by the device's IP before they end. The PanelTests
 * instance in _panel supplies signed-in users and is disposed with this class.
 */
using System;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using System.Web.Security;
using Xunit;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Enums;
using ZenmeBex.Dao;
using ZenmeBex.Web;
using ZenmeBex.Web.Areas.Mfp.Controllers;
using ZenmeBex.Web.Areas.Mfp.Models;
using ZenmeBex.Web.Helpers;
using ZenmeBex.Web.License;

namespace ZenmeBex.Tests.Web
{
    /// <summary>
    /// The panels' pages (Mfp and Terminal areas) on the panel device 127.0.0.1 of PanelTests: the
    /// sign-in page of each authentication method, the one-touch sign-ins, the print list's
    /// detail and deletion, the project choice and the simple screen of Xerox devices.
    /// </summary>
    [Collection("Database")]
    public class PanelPagesTests : IDisposable
    {
        /// <summary>The web application's folder (the web root of 016).</summary>
        internal static readonly string App = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "ZenmeBex.Web"));

        /// <summary>
        /// Supplies the signed-in user for the Print and Project tests through SignIn, and is
        /// disposed in Dispose.
        /// </summary>
        private readonly PanelTests _panel = new PanelTests();

        /// <summary>
        /// Runs once for every value of AuthenticationMethods. It stores the method on the device,
        /// signs out, and expects a redirect to the "&lt;method&gt;Authentication" controller. For
        /// each area, that controller's Index view must exist, and where the controller mirrors
        /// another, Index must return the mirrored view path.
        /// </summary>
        [Fact]
        public void EveryAuthenticationMethodSignsOutToASignInPageOfItsOwnInBothAreas()
        {
            using (var db = new ZenmeBexDbContext())
            {
                foreach (AuthenticationMethods method in Enum.GetValues(typeof(AuthenticationMethods)))
                {
                    var device = new DeviceRepository(db).GetByIp("127.0.0.1");
                    // The method is saved before the controller is built, because the expected
                    // sign-out redirect depends on the stored method.
                    device.AuthenticationMethod = method;
                    db.SaveChanges();
                    var auth = new AuthenticationController(new GroupRepository(db), new DeviceRepository(db), new JobRepository(db), null, null, new LicenseInfo(), StaticHolder.Configuration);
                    PanelTests.Enter(auth, "Authentication", null);
                    // The sign-out of the forms ticket goes to the request under way.
                    HttpContext.Current = new HttpContext(new HttpRequest("", "http://localhost/", ""), new HttpResponse(new StringWriter()));
                    // The redirect names the sign-in controller of the current method: for
                    // AuthenticationMethods.Pin the expected value is "PinAuthentication", and for
                    // UserList it is "UserListAuthentication".
                    var page = (string)Assert.IsType<RedirectToRouteResult>(auth.Signout()).RouteValues["controller"];
                    Assert.Equal(method + "Authentication", page);

                    foreach (var area in new[] { "Mfp", "Terminal" })
                    {
                        // The area's route finds the controller by name in the area's namespace.
                        var type = typeof(MvcApplication).Assembly.GetType($"ZenmeBex.Web.Areas.{area}.Controllers.{page}Controller", true);
                        // Single() fails if the controller has more than one public constructor.
                        // Every constructor argument is null, since only the MirroredController
                        // property and Index are used here.
                        var controller = (Controller)Activator.CreateInstance(type, new object[type.GetConstructors().Single().GetParameters().Length]);
                        // MirroredController is non-public, so it is read by reflection. When it
                        // is null the controller's own folder names the view; otherwise the
                        // mirrored name does.
                        var mirrored = (string)type.GetProperty("MirroredController", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(controller);
                        // Example: area "Terminal", page "PinAuthentication" and no mirror give
                        // "~/Areas/Terminal/Views/PinAuthentication/Index.cshtml". Substring(2)
                        // drops "~/" so the rest can be joined to App.
                        var view = $"~/Areas/{area}/Views/{mirrored ?? page}/Index.cshtml";
                        Assert.True(File.Exists(Path.Combine(App, view.Substring(2))), view);
                        if (mirrored != null)
                        {
                            // The controller context carries the action name and the area data
                            // token of a request the area's route would have matched.
                            var routeData = new RouteData();
                            routeData.Values["action"] = "Index";
                            routeData.DataTokens["area"] = area;
                            controller.ControllerContext = new ControllerContext(new HttpContextWrapper(new HttpContext(new HttpRequest("", "http://localhost/", ""), new HttpResponse(new StringWriter()))), routeData, controller);
                            // The type is only known at run time, so Index is invoked by
                            // reflection. Type.EmptyTypes selects the overload that takes no
                            // parameters.
                            var index = (ViewResult)type.GetMethod("Index", Type.EmptyTypes).Invoke(controller, null);
                            Assert.Equal(view, index.ViewName);
                        }
                    }
                }
            }
        }

        [Fact]
        public void TheUserListAndThePanelWithoutAuthenticationSignInWithOneTouch()
        {
            using (var db = new ZenmeBexDbContext())
            {
                var device = new DeviceRepository(db).GetByIp("127.0.0.1");
                // One authentication service is shared by the user-list controller and the
                // no-authentication controller.
                var service = new AuthenticationService(new UserRepository(db), new CredentialRepository(db), StaticHolder.Configuration);
                device.AuthenticationMethod = AuthenticationMethods.UserList;
                db.SaveChanges();
                var userList = new UserListAuthenticationController(new GroupRepository(db), new DeviceRepository(db), new JobRepository(db), new UserRepository(db), service, new LicenseInfo());
                PanelTests.Enter(userList, "UserListAuthentication", null);
                // User 1 must appear in the list the page offers. Login(1) then signs that user in
                // with one touch, redirects to Print and sets the forms cookie.
                Assert.Contains(((ZenmeBex.Web.Mfp.Models.AuthenticationViewModel)((ViewResult)userList.Index(null, null)).Model).Users, e => e.Id == 1);
                Assert.Equal("Print", Assert.IsType<RedirectToRouteResult>(userList.Login(1)).RouteValues["controller"]);
                Assert.Contains(FormsAuthentication.FormsCookieName, userList.Response.Cookies.AllKeys);

                device.AuthenticationMethod = AuthenticationMethods.NoAuthentication;
                db.SaveChanges();
                var open = new ZenmeBex.Web.Areas.Terminal.Controllers.NoAuthenticationAuthenticationController(new GroupRepository(db), new DeviceRepository(db), new JobRepository(db), new UserRepository(db), service, new LicenseInfo());
                // This controller is the Terminal area's, so it is entered with the "Terminal"
                // area and no IP.
                PanelTests.Enter(open, "NoAuthenticationAuthentication", null, null, "Terminal");
                Assert.Contains(((ZenmeBex.Web.Mfp.Models.AuthenticationViewModel)((ViewResult)open.Index(null, null)).Model).Users, e => e.Id == 1);
                Assert.Equal("Print", Assert.IsType<RedirectToRouteResult>(open.Login(1)).RouteValues["controller"]);
                Assert.Contains(FormsAuthentication.FormsCookieName, open.Response.Cookies.AllKeys);
            }
        }

        [Fact]
        public void ACardAssignedAtThePanelSignsItsUserInNextTime()
        {
            using (var db = new ZenmeBexDbContext())
            {
                // The card id is "K" plus eight hex characters of a new GUID, so no stored user
                // holds it yet.
                var card = "K" + Guid.NewGuid().ToString("N").Substring(0, 8);
                // Passing a null card gives a user who has only a PIN, so the card can only be
                // linked to them through the assignment below.
                var pin = PinUser(db, null);
                var device = new DeviceRepository(db).GetByIp("127.0.0.1");
                device.AuthenticationMethod = AuthenticationMethods.CardAndPin;
                // Assignment by PIN lets the holder of an unknown card claim it by entering their
                // PIN.
                device.CardAssignmentMethod = CardAssignmentMethod.Pin;
                db.SaveChanges();
                StaticHolder.License = new LicenseInfo();
                var service = new AuthenticationService(new UserRepository(db), new CredentialRepository(db), StaticHolder.Configuration);
                // Each call builds a new controller with a fresh response, so the two Hp calls
                // share only the database, the service and the device's session.
                Func<AuthenticationController> panel = () =>
                {
                    var auth = new AuthenticationController(new GroupRepository(db), new DeviceRepository(db), new JobRepository(db), service, null, new LicenseInfo(), StaticHolder.Configuration);
                    PanelTests.Enter(auth, "Authentication", null);
                    return auth;
                };

                // The device read a card that nobody holds: the user assigns it with the PIN.
                var session = AuthHelper.Create(device);
                session.CardId = card;
                // In the card-assignment state, Hp treats the PIN as the claim of the card the
                // session holds.
                session.State = AuthenticationState.CardAssignment;
                Assert.Equal("ok", ((JsonResult)panel().Hp(new AuthenticationInfo { Pin = pin })).Data);
                // Next time the device reads the card.
                AuthHelper.Create(device).CardId = card;
                // The new session has only the card and no assignment state, so "ok" here shows
                // the card is now stored for that user.
                Assert.Equal("ok", ((JsonResult)panel().Hp(new AuthenticationInfo { Pin = pin })).Data);
                // Removing the session keeps this card from reaching later tests that use the same
                // device.
                AuthHelper.Remove(device.Ip);
            }
        }

        [Fact]
        public void CardAndPinSignsInOnlyWithTheCardTheDeviceReadAndLoginOrPinTakesAPin()
        {
            using (var db = new ZenmeBexDbContext())
            {
                var card = "K" + Guid.NewGuid().ToString("N").Substring(0, 8);
                // This user holds both this PIN and the card.
                var pin = PinUser(db, card);
                var device = new DeviceRepository(db).GetByIp("127.0.0.1");
                device.AuthenticationMethod = AuthenticationMethods.CardAndPin;
                db.SaveChanges();
                StaticHolder.License = new LicenseInfo();
                var service = new AuthenticationService(new UserRepository(db), new CredentialRepository(db), StaticHolder.Configuration);
                Func<CardAndPinAuthenticationController> page = () =>
                {
                    var controller = new CardAndPinAuthenticationController(new GroupRepository(db), service, new DeviceRepository(db), new JobRepository(db), new LicenseInfo());
                    PanelTests.Enter(controller, "CardAndPinAuthentication", null);
                    return controller;
                };

                // Removing any session first means the device has read no card when the first
                // Index is called.
                AuthHelper.Remove(device.Ip);
                // With no card read, the correct PIN alone gets the page back as a view and not a
                // redirect.
                Assert.IsType<ViewResult>(page().Index(new PinViewModel { Pin = pin }));
                AuthHelper.Create(device).CardId = card;
                // Once the session holds the user's card, the same PIN redirects to Print.
                Assert.Equal("Print", Assert.IsType<RedirectToRouteResult>(page().Index(new PinViewModel { Pin = pin })).RouteValues["controller"]);
                AuthHelper.Remove(device.Ip);

                var loginOrPin = new LoginOrPinAuthenticationController(new GroupRepository(db), service, StaticHolder.Configuration, new DeviceRepository(db), new JobRepository(db), new LicenseInfo());
                PanelTests.Enter(loginOrPin, "LoginOrPinAuthentication", null);
                // The login-or-PIN page accepts the PIN in the user-name field; only the redirect
                // result type is checked.
                Assert.IsType<RedirectToRouteResult>(loginOrPin.Index(new LoginPasswordViewModel { UserName = pin }));
            }
        }

        [Fact]
        public void SingleSignOnSignsAKnownLoginInAndRefusesAnUnknownOne()
        {
            using (var db = new ZenmeBexDbContext())
            {
                var service = new AuthenticationService(new UserRepository(db), new CredentialRepository(db), StaticHolder.Configuration);
                var sso = new SingleSignOnAuthenticationController(new GroupRepository(db), service, new DeviceRepository(db), new JobRepository(db), new LicenseInfo());
                PanelTests.Enter(sso, "SingleSignOnAuthentication", null);

                // A login made unique by a GUID matches no user, so Login answers with a view. The
                // stored "admin" login redirects and gets the forms cookie.
                Assert.IsType<ViewResult>(sso.Login("nobody-" + Guid.NewGuid().ToString("N")));
                Assert.IsType<RedirectToRouteResult>(sso.Login("admin"));
                Assert.Contains(FormsAuthentication.FormsCookieName, sso.Response.Cookies.AllKeys);
            }
        }

        [Fact]
        public void BeforeSignInTheScanTickSendsThePanelToItsSignIn()
        {
            using (var db = new ZenmeBexDbContext())
            {
                var scan = new ScanController(new CredentialRepository(db), new ScanFlowRepository(db), new GroupRepository(db), new UserRepository(db),
                    new ScanParameterRepository(db), new DeviceRepository(db), new JobRepository(db), StaticHolder.Configuration, new LicenseInfo());
                // Attach returns the HTTP context it builds, so the response's status and location
                // can be read after the action runs.
                var http = ControllerContextFactory.Attach(scan, "http://localhost/Mfp/Scan/Tick", "Scan", "Tick");
                // The area token set here decides the sign-in path the redirect targets.
                scan.RouteData.DataTokens["area"] = "Mfp";

                // Invoking through ControllerActionInvoker runs the action's filters as a real
                // request would, which a direct call to Tick would skip. InvokeAction returns true
                // when the action was found.
                Assert.True(new ControllerActionInvoker().InvokeAction(scan.ControllerContext, "Tick"));

                // No user is signed in, so the request is sent with a 302 to the area's root,
                // "/Mfp".
                Assert.Equal(302, http.Response.StatusCode);
                Assert.Equal("/Mfp", http.Response.RedirectLocation);
            }
        }

        /// <summary>
        /// A new user with a PIN (returned) and the card, if any.
        /// </summary>
        private static string PinUser(ZenmeBexDbContext db, string card)
        {
            // Random.Next excludes its upper bound, so the PIN has eight digits from 10000000 to
            // 99999998.
            var pin = new Random().Next(10000000, 99999999).ToString();
            var user = ScanBackend.ScanSupport.NewUser(db, "two");
            user.Credentials.Add(new Credential(CredentialType.PIN, pin));
            if (card != null)
            {
                user.Credentials.Add(new Credential(CredentialType.Card, card));
            }
            // Update stores the user together with the credentials added above.
            new UserRepository(db).Update(user);
            return pin;
        }

        [Fact]
        public void AJobOfThePrintListIsShownInDetailAndAnotherIsDeleted()
        {
            using (var db = new ZenmeBexDbContext())
            {
                // HeldJob returns the ids of two held jobs; one is shown in detail and the other
                // is deleted.
                var shown = PanelTests.HeldJob(db, "shown.ps");
                var deleted = PanelTests.HeldJob(db, "deleted.ps");
                var print = new PrintController(new DeviceRepository(db), new JobRepository(db), new LicenseInfo());
                PanelTests.Enter(print, "Print", _panel.SignIn(db, "admin"));

                var detail = (HomePrintViewModel)Assert.IsType<ViewResult>(print.Detail(new HomePrintViewModel { Id = shown })).Model;
                Assert.Equal("shown.ps", detail.JobDetail.Title);

                Assert.IsType<RedirectToRouteResult>(print.Delete(new HomePrintViewModel { Id = deleted }));
                // A second context reads the rows as stored, not the entities tracked by the first
                // context. The deleted job must be marked Deleted, and the shown job must not be.
                using (var check = new ZenmeBexDbContext())
                {
                    Assert.Equal(JobState.Deleted, check.Jobs.Find(deleted).State);
                    Assert.NotEqual(JobState.Deleted, check.Jobs.Find(shown).State);
                }
            }
        }

        [Fact]
        public void TheProjectListsLinkSelectsItsProject()
        {
            using (var db = new ZenmeBexDbContext())
            {
                var project = new ProjectController(new UserRepository(db), new GroupRepository(db), new DeviceRepository(db), new JobRepository(db), new LicenseInfo());
                PanelTests.Enter(project, "Project", _panel.SignIn(db, "admin"));
                // The list links to ProjectSelected with the project as "Selected" (ASP/Index.3).
                project.ValueProvider = new NameValueCollectionValueProvider(new NameValueCollection { { "Key", "project" }, { "Selected", "42" } }, CultureInfo.InvariantCulture);
                // The action is found by name the way the invoker finds it, so attributes on
                // ProjectSelected take part.
                var action = new ReflectedControllerDescriptor(typeof(ProjectController)).FindAction(project.ControllerContext, "ProjectSelected");

                // Invoker binds the parameters from the values above, so the test covers binding
                // as well as the action itself.
                var result = action.Execute(project.ControllerContext, new Invoker().Parameters(project.ControllerContext, action));

                // The "Selected" value 42 has to arrive as the view model's Project.
                Assert.Equal(42, ((ProjectSelectedViewModel)((ViewResult)result).Model).Project);
            }
        }

        [Fact]
        public void TheSimpleScreenOfAXeroxDeviceListsTheFlowsAndPrintsTheChosenJob()
        {
            // The relay stays open until the print of the chosen job has completed.
            using (new PrintReleaseTests.IppRelay())
            using (var db = new ZenmeBexDbContext())
            {
                var device = new DeviceRepository(db).GetByIp("127.0.0.1");
                device.Vendor = Vendors.Xerox;
                db.SaveChanges();
                var flow = ScanBackend.ScanSupport.NewFlow(db, ScanBackend.ScanSupport.PdfOutput(), ScanBackend.ScanSupport.Folder(Path.GetTempPath()));
                // The flow is given to the group with id 1 so that the signed-in user's flow list
                // contains it.
                db.Groups.Find(1L).Flows.Add(flow);
                db.SaveChanges();
                var job = PanelTests.HeldJob(db, "simple.ps");
                StaticHolder.License = new LicenseInfo();
                // The device's convenience sign-in with the PIN (Helpers/XeroxAuthentication.asmx).
                var service = new AuthenticationService(new UserRepository(db), new CredentialRepository(db), StaticHolder.Configuration);
                // Answer is given the device's new session, the field "pin" and the value "admin".
                // The simple screen below works from that session and is entered with no signed-in
                // user.
                XeroxAuthentication.Answer(AuthHelper.Create(device), new ValidateAndContinueRequest { FieldID = "pin", Value = "admin" }, service);
                var simple = new SimpleController(new DeviceRepository(db), new JobRepository(db), new UserRepository(db), new GroupRepository(db), new DestinationRepository(db), new ScanFlowRepository(db), new LicenseInfo());
                PanelTests.Enter(simple, "Simple", null);

                var flows = (System.Collections.Generic.List<ZenmeBex.Contracts.Dto.ScanFlowFullDto>)((ViewResult)simple.FlowList()).Model;
                Assert.Contains(flows, e => e.Id == flow.Id);
                // The job id is sent as a string in the request's Jobs.
                Assert.IsType<ViewResult>(simple.StartPrint(new PrintRequest { Jobs = job.ToString() }));

                // WaitForCopy returns once the copy has left Printing. It must then be Printed,
                // not in some other end state.
                Assert.Equal(CopyState.Printed, PrintReleaseTests.WaitForCopy(job, e => e.State != CopyState.Printing).State);
                AuthHelper.Remove(device.Ip);
            }
        }

        /// <summary>
        /// The parameters of an action as the application binds them from the request's values.
        /// </summary>
        private sealed class Invoker : ControllerActionInvoker
        {
            /// <summary>
            /// Exposes the protected GetParameterValues, which binds an action's parameters from
            /// the controller context's value provider.
            /// </summary>
            public System.Collections.Generic.IDictionary<string, object> Parameters(ControllerContext context, ActionDescriptor action)
            {
                return GetParameterValues(context, action);
            }
        }

        public void Dispose()
        {
            // Releases the PanelTests helper that signed users in for these tests.
            _panel.Dispose();
        }
    }
}
