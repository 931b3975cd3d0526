using System.Web.Http;

namespace ZenmeBex.Web.Controllers.Mfp.Scan.Xerox {
    public partial class XeroxController : _Xerox {
    }
}
