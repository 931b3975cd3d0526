/*
 * Supplies two dashboard portlets as partial views. Each is a dictionary from translated labels to
 * values: one describes the server and its runtime, the other the database behind the context.
 */
using System;
using System.Collections.Generic;
using System.Web.Mvc;
using ZenmeBex.Contracts;
using ZenmeBex.Dao;

namespace ZenmeBex.Web.Controllers
{
    /// <summary>
    /// The administrator's dashboard portlets about the server and its database.
    /// </summary>
    [Authorize(Roles = "Admin")]
    public class MaintenanceController : BaseController
    {
        private readonly ZenmeBexDbContext _context;

        public MaintenanceController(ZenmeBexDbContext context)
        {
            _context = context;
        }

        /// <summary>
        /// ChildActionOnly lets these actions run only when another view renders them, not from a
        /// direct request.
        /// </summary>
        [ChildActionOnly]
        public ActionResult SystemInfo()
        {
            return PartialView(new Dictionary<string, string>
            {
                { __("Version"), string.Format("{0} ({1:yyyy-MM-dd})", VersionInfo.ToString(), VersionInfo.ReleaseDate) },
                { __("Server"), Environment.MachineName },
                { __("Operating system"), Environment.OSVersion.ToString() },
                { __("Runtime"), Environment.Version.ToString() }
            });
        }

        [ChildActionOnly]
        public ActionResult DbInfo()
        {
            // The database name and its server come from the connection of the injected context.
            var connection = _context.Database.Connection;
            return PartialView(new Dictionary<string, string>
            {
                { __("Database"), connection.Database },
                { __("Database server"), connection.DataSource }
            });
        }
    }
}
