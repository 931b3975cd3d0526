/*
 * Holds the user name and password posted from a login form.
 */
namespace ZenmeBex.Web.Areas.Mfp.Models
{
    public class LoginPasswordViewModel
    {
        public string UserName { get; set; }

        public string Password { get; set; }
    }
}
