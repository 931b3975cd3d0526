using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using Newtonsoft.Json;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Web.Models;

namespace ZenmeBex.Web.Controllers
{
    /// <summary>
    /// The hot folder flows' editor. The watched folder is the path of the flow's input destination,
    /// which the scan processor (ScanProcessor.RunForHotFolder) matches a file's folder against; the
    /// parameters are the path parts below it.
    /// </summary>
    public partial class HotFolderController : BaseController
    {
        // Set by the container (property injection).
        public IScanFlowRepository Flows { get; set; }

        public IDestinationRepository Destinations { get; set; }

        public IScanParameterConfigurationRepository ParameterConfigurations { get; set; }

        [Authorize(Roles = "Admin")]
        public ActionResult Edit(long id = 0)
        {
            var flow = id == 0 ? new ScanFlow { Type = FlowType.HotFolder, Enabled = true } : Flows.Get(id);
            return View(new HotFolderEditorViewModel(flow, Destinations.All().Where(e => e.Processing == ProcessingType.PrintSource).OrderBy(e => e.Name).ToList()));
        }

        /// <summary>
        /// A parameter's Order counts the path parts from 1; a login part names the scan's owner, the
        /// others are stored under the parameter's Name. A row without a name is left out.
        /// </summary>
        [HttpPost]
        [Authorize(Roles = "Admin")]
        public ActionResult Edit(long id, string folder, long? destination, IList<HotFolderParameterViewModel> parameters)
        {
            var flow = id == 0 ? new ScanFlow { Type = FlowType.HotFolder } : Flows.Get(id);
            UpdateModel(flow, "ScanFlow", new[] { "Name", "Description", "Enabled" });
            flow.Input = flow.Input ?? new Destination { Name = flow.Name, Type = DestinationTypes.Folder };
            flow.Input.ConnectionString = JsonConvert.SerializeObject(new FolderConfiguration { Path = folder });
            var output = JsonConvert.DeserializeObject<OutputSettings>(flow.OutputJson ?? "") ?? new OutputSettings();
            UpdateModel(output, "Output");
            flow.OutputJson = JsonConvert.SerializeObject(output);
            var chosen = Destinations.Get(destination ?? 0);
            if (flow.Destination != chosen)
            {
                flow.Destination = chosen;
            }
            ParameterConfigurations.Delete(flow.ScanParameters.ToList());
            foreach (var parameter in (parameters ?? new List<HotFolderParameterViewModel>()).Where(e => !string.IsNullOrEmpty(e.Name)))
            {
                flow.ScanParameters.Add(new ScanParameterConfiguration { Flow = flow, Name = parameter.Name, IsLogin = parameter.IsLogin, Order = parameter.Order });
            }
            Flows.Update(flow);
            return RedirectToAction("Index", "ScanFlow");
        }
    }
}
