/*
 * Read-only endpoint that returns the login string of the user with the given numeric id, or an
 * empty string when the repository finds no such user.
 */
using ZenmeBex.Contracts;
using ZenmeBex.Web.Helpers;
using System.Web.Http;

namespace ZenmeBex.Web.Api
{
    [HttpsAuthorize]
    public class UserLoginController : ApiController
    {
        private IUserRepository UserRepo { get; set; }

        public UserLoginController(IUserRepository userRepo)
        {
            this.UserRepo = userRepo;
        }

        public string Get(long id)
        {
            var user = UserRepo.Get(id);
            if (user == null)
            {
                return string.Empty;
            }

            return user.Login();
        }
    }
}
