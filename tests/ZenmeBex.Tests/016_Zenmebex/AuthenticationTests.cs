using System.Linq;
using System.Web.Mvc;
using System.Web.Security;
using Xunit;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Dao;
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
                var http = ControllerContextFactory.Attach(controller, "http://localhost/Authentication", "Authentication", "Index");

                var result = controller.Index(new AuthenticationViewModel { User = "admin", Password = "admin" });

                var redirect = Assert.IsType<RedirectToRouteResult>(result);
                Assert.Equal("dashboard", redirect.RouteValues["controller"]);
                Assert.Equal("index", redirect.RouteValues["action"]);
                // The signed-in user travels in the forms ticket, with the role from its groups.
                var cookie = http.Response.Cookies[FormsAuthentication.FormsCookieName];
                var ticket = FormsAuthentication.Decrypt(cookie.Value);
                Assert.Equal("ZenmeBex Administrator", ticket.Name);
                Assert.Contains("\"Interface\":3", ticket.UserData);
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
                var error = Assert.Single(controller.ModelState[string.Empty].Errors);
                Assert.Equal("Credentials incorrect.", error.ErrorMessage);
                Assert.Null(http.Response.Cookies.AllKeys.FirstOrDefault(e => e == FormsAuthentication.FormsCookieName));
            }
        }

        private static AuthenticationController NewController(ZenmeBexDbContext db)
        {
            var config = new Config();
            var service = new AuthenticationService(new UserRepository(db), new CredentialRepository(db), config);
            return new AuthenticationController(service, new GroupRepository(db), config);
        }
    }
}
