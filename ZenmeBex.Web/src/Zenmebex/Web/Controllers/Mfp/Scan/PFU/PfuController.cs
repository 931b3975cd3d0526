using DSoft.Time;
using i18n;
using ZenmeBex.Contracts.Common;
using ZenmeBex.Contracts.Enums;
using ZenmeBex.Dao.DataRepository;
using ZenmeBex.Ipp.Models;
using ZenmeBex.Web.Areas.Jobs.Models;
using ZenmeBex.Web.Areas.Mfp.Models;
using ZenmeBex.Web.Controllers.Api;
using ZenmeBex.Web.Helpers;
using ZenmeBex.Web.Helpers.Jobs;
using ZenmeBex.Web.Helpers.Resteasy;
using ZenmeBex.Web.Models;
using System.Net.Http;
using System.Web.Http;
using VM = ZenmeBex.Contracts.ViewModel;

namespace ZenmeBex.Web.Controllers.Mfp.Scan.PFU {
    public partial class PfuController : ApiController {

    }
}
