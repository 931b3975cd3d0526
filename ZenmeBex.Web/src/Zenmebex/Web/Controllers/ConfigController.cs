using System.Web.Mvc;
using Newtonsoft.Json;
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
        /// The posted fields are tried on a copy of the settings; when they all bind they are written
        /// into the running settings, which are then saved. What the form does not carry keeps its
        /// value, and a refused form changes nothing.
        /// </summary>
        [HttpPost]
        [ActionName("Index")]
        public ActionResult Save()
        {
            var model = new ConfigViewModel(JsonConvert.DeserializeObject<Config>(JsonConvert.SerializeObject(_config)));
            if (!TryUpdateModel(model))
            {
                model.Error = true;
                return View(model);
            }
            UpdateModel(new ConfigViewModel(_config));
            ConfigHelper.SaveConfiguration(_config);
            return RedirectToAction("Index");
        }
    }
}
