/*
 * Carries the authentication state, chosen method and print-all flag that the Epson terminal view
 * reads to choose its title and passes to the LoginForm partial.
 */
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Web.Helpers;

namespace ZenmeBex.Web.Areas.Mfp.Models
{
    public class HpAuthenticationViewModel
    {
        public AuthenticationState State { get; set; }
        public AuthenticationMethods Method { get; set; }
        public bool PrintAll { get; set; }

        public HpAuthenticationViewModel(AuthenticationState state, AuthenticationMethods method, bool printAll)
        {
            State = state;
            Method = method;
            PrintAll = printAll;
        }
    }
}
