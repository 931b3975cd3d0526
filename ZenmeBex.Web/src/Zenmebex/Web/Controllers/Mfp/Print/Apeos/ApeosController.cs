/*
 * Print release check for Apeos requests: it answers 200 with an empty plain-text body when the
 * user name and PIN are both non-blank and Socket.AuthByCode allows them, otherwise 403.
 */
using ZenmeBex.Contracts.Entities.Tickets;
using ZenmeBex.Rules;
using ZenmeBex.Web.Areas.DeviceConfigurator.Models;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Web.Http;

namespace ZenmeBex.Web.Controllers.Mfp.Print.Apeos {

    public class ApeosController : _ControllerBase {

        [ActionName("ug_print")]
        public HttpResponseMessage ApeosPrint(ApeosRequest apeos) {
            var response = new HttpResponseMessage(HttpStatusCode.OK);
            if (apeos != null) {

                // The raw request is wrapped in a ticket so the shared Socket authentication can
                // read it.
                var msg = new TicketApeos(apeos);
                if (!string.IsNullOrWhiteSpace(msg.UserName) && !string.IsNullOrWhiteSpace(msg.PIN)) {
                    var result = Socket.AuthByCode(msg);

                    if (result == AuthenticationResultEnum.Allow) {
                        response.StatusCode = HttpStatusCode.OK;
                        response.Content = new StringContent("", Encoding.UTF8, "text/plain");
                        return response;
                    }
                }
            }

            // Reached for a null request, a blank user name or PIN, or any result other than
            // Allow; the initial OK status is replaced.
            response.StatusCode = HttpStatusCode.Forbidden;
            return response;
        }
    }

}
