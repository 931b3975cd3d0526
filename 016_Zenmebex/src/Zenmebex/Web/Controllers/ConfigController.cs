using System.Web.Mvc;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Web.Helpers;
using ZenmeBex.Web.Models;

namespace ZenmeBex.Web.Controllers
{
    /// <summary>
    /// The server's settings (App_Data/config.json), the instance the application and /api/Config
    /// share. The directories of the user import are set on the user import page.
    /// </summary>
    [Authorize(Roles = "Admin")]
    public class ConfigController : BaseController
    {
        private readonly Config _config;

        public ConfigController(Config config)
        {
            _config = config;
        }

        public ActionResult Index()
        {
            return View(new ConfigViewModel(_config));
        }

        /// <summary>
        /// The posted fields are written into the running settings, which are then saved; what the
        /// form does not carry keeps its value.
        /// </summary>
        [HttpPost]
        [ActionName("Index")]
        public ActionResult Save()
        {
            var model = new ConfigViewModel(_config);
            if (!TryUpdateModel(model))
            {
                model.Error = true;
                return View(model);
            }
            ConfigHelper.SaveConfiguration(_config);
            return RedirectToAction("Index");
        }
    }
}
