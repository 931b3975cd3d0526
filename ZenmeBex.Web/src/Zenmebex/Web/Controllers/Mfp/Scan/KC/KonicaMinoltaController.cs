using ZenmeBex.Rules;
using System.Web;
using System.Web.Http;

namespace ZenmeBex.Web.Controllers.Mfp.Scan.KC {
    /// <summary>
    /// API for scanning with Konica Minolta devices
    /// </summary>
    public class KonicaMinoltaController : KonicaMinoltaBaseController {
    }
}
