/*
 * Scan feedback endpoint that passes the mask to the base FeedbackAsync with its flag true.
 */
using System.Threading.Tasks;
using System.Web.Http;

namespace ZenmeBex.Web.Controllers.Mfp.Scan.Fiery {

    public class FieryController : FieryBaseController {

        [ActionName("feedback")]
        public async Task<IHttpActionResult> FeedbackAsync(string mask)
            => await FeedbackAsync(mask, true);

    }
}
