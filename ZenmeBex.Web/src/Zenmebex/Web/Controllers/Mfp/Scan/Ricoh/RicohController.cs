using i18n;
using ZenmeBex.Contracts.Common;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Entities.Flows;
using ZenmeBex.Contracts.Enums;
using ZenmeBex.Dao.DataRepository;
using ZenmeBex.Ipp.Models;
using ZenmeBex.Web.Areas.Jobs.Models;
using ZenmeBex.Web.Areas.Mfp.Models;
using ZenmeBex.Web.Controllers.Api;
using ZenmeBex.Web.Helpers;
using ZenmeBex.Web.Helpers.Jobs;
using ZenmeBex.Web.Helpers.RestClient;
using ZenmeBex.Web.Models.Ricoh;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web.Http;
using VM = ZenmeBex.Contracts.ViewModel;

namespace ZenmeBex.Web.Controllers.Mfp.Scan.Ricoh {
    public partial class RicohController : ApiController {
    }
}
