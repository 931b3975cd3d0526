/*
 * Signs users in through AuthenticationController.Index against the seeded database, with
 * ControllerContextFactory.Attach supplying a System.Web request so that FormsAuthentication can
 * write its cookie into the response. A successful sign-in is checked by the redirect's route
 * values and by decrypting the forms ticket from that cookie. The second test replays the cookie
 * on a fresh request and runs the application's authentication handler through reflection to see
 * which role the principal gets. A refused sign-in is checked by its model-state error and by the
 * absence of the cookie.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.Mvc;
using System.Web.Security;
using Xunit;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Dao;
using ZenmeBex.Web;
using ZenmeBex.Web.Controllers;
using ZenmeBex.Web.Models;

namespace ZenmeBex.Tests.Web
{
    /// <summary>
    /// The administration's sign-in (AuthenticationController) against the seeded database.
    /// </summary>
    [Collection("Database")]
    public class AuthenticationTests
    {
        [Fact]
        public void TheSeededAdministratorSignsInAndIsSentToTheDashboard()
        {
            using (var db = new ZenmeBexDbContext())
            {
                var controller = NewController(db);
                // Attach must run before Index, because the sign-in writes its ticket into this
                // context's Response.Cookies, which the test reads afterwards.
                var http = ControllerContextFactory.Attach(controller, "http://localhost/Authentication", "Authentication", "Index");

                var result = controller.Index(new AuthenticationViewModel { User = "admin", Password = "admin" });

                var redirect = Assert.IsType<RedirectToRouteResult>(result);
                Assert.Equal("dashboard", redirect.RouteValues["controller"]);
                Assert.Equal("index", redirect.RouteValues["action"]);
                // The signed-in user travels in the forms ticket, with the role from its groups.
                var cookie = http.Response.Cookies[FormsAuthentication.FormsCookieName];
                // Decrypting the cookie gives back the ticket the controller issued: its Name is
                // the user's name and surname joined by a space, and its UserData is JSON, matched
                // here as raw text.
                var ticket = FormsAuthentication.Decrypt(cookie.Value);
                Assert.Equal("ZenmeBex Administrator", ticket.Name);
                Assert.Contains("\"Interface\":3", ticket.UserData);
            }
        }

        [Fact]
        public void AnOrdinaryUserGetsTheUserRoleOnTheNextRequest()
        {
            using (var db = new ZenmeBexDbContext())
            {
                // The user gets both a login and a password credential and is placed in seeded
                // department 1, so AuthenticationService can find it by login.
                var user = new User { Name = "Olga", Surname = "Ordinary", Department = db.Departments.Find(1L), UpdatedAt = DateTime.Now };
                user.Credentials.Add(new Credential(CredentialType.Login, "olga"));
                user.Credentials.Add(new Credential(CredentialType.Password, "olga-password"));
                new UserRepository(db).Update(user);
                var controller = NewController(db);
                var http = ControllerContextFactory.Attach(controller, "http://localhost/Authentication", "Authentication", "Index");
                // Only the redirect is checked here; the cookie it leaves in http.Response is what
                // the next request carries.
                Assert.IsType<RedirectToRouteResult>(controller.Index(new AuthenticationViewModel { User = "olga", Password = "olga-password" }));

                // The next request brings the ticket back, and the application's authentication
                // handler makes the principal whose role AutocompleteController.Username2 asks for.
                var next = ControllerContextFactory.Attach(controller, "http://localhost/Autocomplete/Username2", "Autocomplete", "Username2");
                // Copying the response cookie into the new request plays the browser's round trip.
                next.Request.Cookies.Add(http.Response.Cookies[FormsAuthentication.FormsCookieName]);
                var application = new MvcApplication();
                // HttpApplication.SetContext is non-public, so it is invoked through reflection to
                // bind the application to the new request's context before the handler runs.
                typeof(HttpApplication).GetMethod("SetContext", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(application, new object[] { next });
                // The handler is invoked with the application as sender and empty event args, as
                // the pipeline would raise it; afterwards next.User holds the principal it built.
                typeof(MvcApplication).GetMethod("Application_AuthenticationRequest", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(application, new object[] { application, EventArgs.Empty });

                Assert.True(next.User.IsInRole("User"));
            }
        }

        [Fact]
        public void AWrongPasswordIsRefusedWithThePagesMessage()
        {
            using (var db = new ZenmeBexDbContext())
            {
                var controller = NewController(db);
                var http = ControllerContextFactory.Attach(controller, "http://localhost/Authentication", "Authentication", "Index");

                var result = controller.Index(new AuthenticationViewModel { User = "admin", Password = "wrong" });

                Assert.IsType<ViewResult>(result);
                // The error is filed under the model-wide key, the empty string, rather than under
                // a field.
                var error = Assert.Single(controller.ModelState[string.Empty].Errors);
                Assert.Equal("Credentials incorrect.", error.ErrorMessage);
                // AllKeys is searched instead of indexing Cookies by name, because indexing a
                // response cookie collection adds the cookie when it is missing.
                Assert.Null(http.Response.Cookies.AllKeys.FirstOrDefault(e => e == FormsAuthentication.FormsCookieName));
            }
        }

        /// <summary>
        /// Builds the controller as the application wires it: the service and the group repository
        /// share the test's context, and one Config instance goes to both.
        /// </summary>
        private static AuthenticationController NewController(ZenmeBexDbContext db)
        {
            var config = new Config();
            var service = new AuthenticationService(new UserRepository(db), new CredentialRepository(db), config);
            return new AuthenticationController(service, new GroupRepository(db), config);
        }
    }
}
