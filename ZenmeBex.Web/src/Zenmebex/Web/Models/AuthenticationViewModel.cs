/*
 * Holds a user name, password, remember-me flag and return URL; the three-argument constructor
 * sets all of them except ReturnUrl, which stays null.
 */
namespace ZenmeBex.Web.Models
{
    public class AuthenticationViewModel
    {
        public string User { get; set; }
        public string Password { get; set; }
        public bool RememberMe { get; set; }

        public string ReturnUrl { get; set; }

        public AuthenticationViewModel()
        {
        }

        public AuthenticationViewModel(string user, string password, bool rememberMe)
            : this()
        {
            Password = password;
            User = user;
            RememberMe = rememberMe;
        }
    }
}
