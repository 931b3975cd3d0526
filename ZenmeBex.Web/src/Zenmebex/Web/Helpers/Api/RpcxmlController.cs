using ZenmeBex.Rules;
using ZenmeBex.Web.Models;
using System.Net.Http;
using System.Web.Http;

namespace ZenmeBex.Web.Helpers.Api {
    [AllowAnonymous]
    public partial class RpcxmlController : ApiController {
    }
}
