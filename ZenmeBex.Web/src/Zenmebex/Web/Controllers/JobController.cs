/*
 * Web API job controller whose shown action returns the job log history as a list of view models
 * to administrators and dealer support.
 */
using DSoft.DateHelper;
using i18n;
using Newtonsoft.Json;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Dao.DataRepository;
using ZenmeBex.Dao.Model;
using ZenmeBex.Web.Areas.DeviceConfigurator.Models;
using ZenmeBex.Web.Areas.Jobs.Models;
using ZenmeBex.Web.Helpers;
using ZenmeBex.Web.Helpers.Printing;
using ZenmeBex.Web.Models;
using ZenmeBex.Web.Models.JobToken;
using System.Net.Http;
using System.Web.Http;
using HST = ZenmeBex.Contracts.Entities.HST;
using ST = ZenmeBex.Contracts.Entities.ST;

namespace ZenmeBex.Web.Controllers {
    public partial class JobController : BaseController {

        /// <summary>
        /// The list comes from HST.JobsLog.GetListVm and Ok wraps it in a 200 response, serialized
        /// by the configured Web API formatter.
        /// </summary>
        [HttpGet, Authorize(Roles = "Administrator, DealerSupport")]
        public IHttpActionResult JobLogs()
            => Ok(HST.JobsLog.GetListVm());
    }

}
