using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web.Mvc;
using Newtonsoft.Json;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Web.Helpers;
using ZenmeBex.Web.Models;

namespace ZenmeBex.Web.Controllers
{
    /// <summary>
    /// The hot folders that ZenmeBex Service watches, the files it finds in them, and the hot folder
    /// flows' editor. The watched folder is the path of the flow's input destination, which the scan
    /// processor (ScanProcessor.RunForHotFolder) matches a file's folder against; the parameters are
    /// the path parts below it.
    /// </summary>
    public class HotFolderController : BaseController
    {
        private IScanFlowRepository FlowRepo { get; set; }
        private IDestinationRepository DestinationRepo { get; set; }
        private IScanParameterConfigurationRepository ParameterConfigurationRepo { get; set; }

        public HotFolderController(IScanFlowRepository flowRepo, IDestinationRepository destinationRepo, IScanParameterConfigurationRepository parameterConfigurationRepo)
        {
            FlowRepo = flowRepo;
            DestinationRepo = destinationRepo;
            ParameterConfigurationRepo = parameterConfigurationRepo;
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

        [Authorize(Roles = "Admin")]
        public ActionResult Edit(long id = 0)
        {
            var flow = id == 0 ? new ScanFlow { Type = FlowType.HotFolder, Enabled = true } : FlowRepo.Get(id);
            return View(new HotFolderEditorViewModel(flow, DestinationRepo.All().Where(e => e.Processing == ProcessingType.PrintSource).OrderBy(e => e.Name).ToList()));
        }

        /// <summary>
        /// A parameter's Order counts the path parts from 1; a login part names the scan's owner, the
        /// others are stored under the parameter's Name. A row without a name is left out.
        /// </summary>
        [HttpPost]
        [Authorize(Roles = "Admin")]
        public ActionResult Edit(long id, string folder, long? destination, IList<HotFolderParameterViewModel> parameters)
        {
            var flow = id == 0 ? new ScanFlow { Type = FlowType.HotFolder } : FlowRepo.Get(id);
            UpdateModel(flow, "ScanFlow", new[] { "Name", "Description", "Enabled" });
            flow.Input = flow.Input ?? new Destination { Name = flow.Name, Type = DestinationTypes.Folder };
            flow.Input.ConnectionString = JsonConvert.SerializeObject(new FolderConfiguration { Path = folder });
            UpdateModel(flow.Output, "Output");
            var chosen = DestinationRepo.Get(destination ?? 0);
            // Reading the destination loads it, so that choosing none clears it.
            if (flow.Destination != chosen)
            {
                flow.Destination = chosen;
            }
            ParameterConfigurationRepo.Delete(flow.ScanParameters.ToList());
            flow.ScanParameters.Clear();
            foreach (var parameter in (parameters ?? new List<HotFolderParameterViewModel>()).Where(e => !string.IsNullOrEmpty(e.Name)))
            {
                flow.ScanParameters.Add(new ScanParameterConfiguration { Flow = flow, Name = parameter.Name, IsLogin = parameter.IsLogin, Order = parameter.Order });
            }
            FlowRepo.Update(flow);
            return RedirectToAction("Index", "ScanFlow");
        }
    }
}
