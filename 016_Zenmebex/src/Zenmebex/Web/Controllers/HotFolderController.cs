using System.IO;
using System.Linq;
using System.Web.Mvc;
using Newtonsoft.Json;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Web.Helpers;

namespace ZenmeBex.Web.Controllers
{
    /// <summary>
    /// The hot folders that ZenmeBex Service watches, and the files it finds in them.
    /// </summary>
    public class HotFolderController : BaseController
    {
        private IScanFlowRepository FlowRepo { get; set; }

        public HotFolderController(IScanFlowRepository flowRepo)
        {
            FlowRepo = flowRepo;
        }

        /// <summary>
        /// The folders of the enabled hot-folder flows: the paths of their input destinations.
        /// </summary>
        public ActionResult List()
        {
            var folders = FlowRepo.All(e => e.Input).Where(e => e.Type == FlowType.HotFolder && e.Enabled && e.Input != null).ToList()
                .Select(e => JsonConvert.DeserializeObject<FolderConfiguration>(e.Input.ConnectionString).Path);
            return Json(folders, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// A file that arrived in the folder of a flow (or below it) is processed by that flow.
        /// </summary>
        [HttpPost]
        public ActionResult Incoming(string flow, string file)
        {
            ScanPool.AddJob(new ScanRequest { Flow = flow, Path = file, BaseDirectory = Path.Combine(StaticHolder.HomeDirectory, "App_Data", "Scan2ZenmeBex") });
            return Json("ok");
        }
    }
}
