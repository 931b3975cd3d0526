/*
 * MVC controller for the logs pages, limited to administrators and dealer support: Index renders
 * its default view without a model and Old renders the not-found view.
 */
using System;
using System.Web.Mvc;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Dao.Model;
using NLog;
using ZenmeBex.Dao.DataRepository;
using ZenmeBex.Web.Controllers.Api;
using ZenmeBex.Web.Areas.DeviceConfigurator.Models;
using ZenmeBex.Contracts.Common;
using ZenmeBex.Contracts.Enums;

namespace ZenmeBex.Web.Controllers {
    [Authorize(Roles = "Administrator, DealerSupport")]
    public partial class LogsController : BaseController {
        /// <summary>
        /// The action-level roles repeat the class-level ones and both attributes apply, so
        /// changing access means editing both.
        /// </summary>
        [Authorize(Roles = "Administrator, DealerSupport")]
        public ActionResult Old() {
            // The view is named explicitly because it differs from the action name.
            return View("LOB_404NotFound");
        }

        [Authorize(Roles = "Administrator, DealerSupport")]
        public ActionResult Index(int? page, int? pageSize, int? tabId, int? deviceId) {
            return View();
        }
    }
}
