/*
 * Copy endpoints for Polestar devices: authentication checks a ticket's code through Socket and
 * returns an allow flag with an authorization header value, while both peripheral routes answer
 * with one fixed object.
 */
using ZenmeBex.Contracts.Entities.Tickets;
using ZenmeBex.Rules;
using System.Web.Http;

namespace ZenmeBex.Web.Controllers.Mfp.Copy.Polestar {

    public class PolestarController : _CopyControllerBase {

        [ActionName("authentication")]
        public IHttpActionResult AuthMfp(TicketPolestar ticket) {
            // Socket.AuthByCode decides from the ticket alone; this action adds no checks of its
            // own.
            var result = Socket.AuthByCode(ticket);

            // response is true only for Allow, while HeaderValue is computed from the ticket and
            // result whatever the outcome.
            return Json(new {
                data = new {
                    response = result == AuthenticationResultEnum.Allow,
                    Authorization = HeaderValue(ticket, result)
                }
            });
        }

        /// <summary>
        /// Peripheral Authentication for Basic Authentication
        /// A fixed dummy json is returned, because this is not used anymore
        /// </summary>
        /// <returns></returns>
        [ActionName("PeripheralAuthentication")]
        [HttpPost]
        [HttpPut]
        public IHttpActionResult PeripheralAuthentication()
            => Ok(new { response = true, Device = "", Id = "" });


        /// <summary>
        /// Second route name that delegates to PeripheralAuthentication, so both routes return the
        /// same fixed object.
        /// </summary>
        [ActionName("Peripheral")]
        [HttpPost]
        [HttpPut]
        public IHttpActionResult PeripheralAuthenticationTmp()
            => PeripheralAuthentication();
    }
}
