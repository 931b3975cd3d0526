using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Mvc;
using Newtonsoft.Json;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Web.Models;

namespace ZenmeBex.Web.Controllers
{
    /// <summary>
    /// The scan flows: the list (Scan section, "Workflow list"), the editor, copy, export and import.
    /// </summary>
    [Authorize(Roles = "Admin")]
    public class ScanFlowController : BaseController
    {
        private readonly IScanFlowRepository _flowRepo;
        private readonly IScanParameterRepository _parameterRepo;
        private readonly IScanParameterConfigurationRepository _configurationRepo;
        private readonly IDestinationRepository _destinationRepo;
        private readonly IDepartmentRepository _departmentRepo;
        private readonly IGroupRepository _groupRepo;

        public ScanFlowController(IScanFlowRepository flowRepo, IScanParameterRepository parameterRepo, IScanParameterConfigurationRepository configurationRepo,
            IDestinationRepository destinationRepo, IDepartmentRepository departmentRepo, IGroupRepository groupRepo)
        {
            _flowRepo = flowRepo;
            _parameterRepo = parameterRepo;
            _configurationRepo = configurationRepo;
            _destinationRepo = destinationRepo;
            _departmentRepo = departmentRepo;
            _groupRepo = groupRepo;
        }

        /// <summary>
        /// The type of the flows this editor makes; the editors of the other flow types override it.
        /// </summary>
        protected virtual FlowType Type()
        {
            return FlowType.ScanFlow;
        }

        public ActionResult Index()
        {
            return View(_flowRepo.All().OrderBy(e => e.Order).ThenBy(e => e.Name).ToList());
        }

        /// <summary>
        /// Takes the posted settings of the flow's input; the editors of flow types with an input
        /// override it.
        /// </summary>
        protected virtual void UpdateInput(ScanFlow flow)
        {
        }

        /// <summary>
        /// Id 0 starts a new flow. A flow of another type opens in the editor of its type.
        /// </summary>
        public ActionResult Edit(long id = 0)
        {
            var flow = id == 0 ? NewFlow() : _flowRepo.Get(id);
            if (flow.Type != Type())
            {
                return RedirectToAction("Edit", flow.Type.ToString(), new { id });
            }
            var model = new ScanFlowEditorViewModel(this, flow, _departmentRepo.All(), _destinationRepo.All().Where(e => e.Processing == ProcessingType.PrintSource).OrderBy(e => e.Name).ToList())
            {
                // As on the destination editor, group 1 stands for "enabled for everyone".
                Groups = _groupRepo.All().Where(e => e.Id > 1).OrderBy(e => e.Name).ToList(),
                EnabledForEveryone = flow.Groups.Any(e => e.Id == 1),
                SelectedGroups = flow.Groups.Select(e => e.Id).ToArray()
            };
            ViewBag.Parameters = _parameterRepo.All().Where(e => !e.System).OrderBy(e => e.Title).ToList();
            return View("~/Views/ScanFlow/Edit.cshtml", model);
        }

        /// <summary>
        /// Saves the flow's fields, output and separation, its destination, the values of its system
        /// settings, the chosen parameters (a new one is editable on the panel) and its groups.
        /// </summary>
        [HttpPost]
        public ActionResult Edit(long id, long? destination, IList<ScanSetting> scanSettings, long[] parameters, long[] selectedGroups, bool enabledForEveryone = false)
        {
            var flow = id == 0 ? NewFlow() : _flowRepo.Get(id);
            UpdateModel(flow, "ScanFlow", new[] { "Name", "Description", "Icon", "Enabled" });
            UpdateModel(flow.Output, "Output");
            var separation = flow.Separation();
            UpdateModel(separation, "Separation");
            flow.SeparationSettingsJson = JsonConvert.SerializeObject(separation);
            var chosen = _destinationRepo.Get(destination ?? 0);
            // Reading the destination loads it, so that choosing none clears it.
            if (flow.Destination != chosen)
            {
                flow.Destination = chosen;
            }
            foreach (var setting in scanSettings ?? new List<ScanSetting>())
            {
                var configuration = flow.ScanParameters.Single(e => e.Parameter.Id == setting.ParameterId);
                configuration.DefaultValue = setting.DefaultValue;
                configuration.Editable = setting.Editable;
            }
            var ids = parameters ?? new long[0];
            _configurationRepo.Delete(flow.Parameters.Where(e => !ids.Contains(e.Parameter.Id)).ToList());
            foreach (var parameter in _parameterRepo.All().Where(e => ids.Contains(e.Id)).ToList().Where(p => flow.ScanParameters.All(e => e.Parameter.Id != p.Id)))
            {
                flow.ScanParameters.Add(new ScanParameterConfiguration { Flow = flow, Parameter = parameter, Editable = true, Order = flow.ScanParameters.Count });
            }
            var groups = (selectedGroups ?? new long[0]).ToList();
            if (enabledForEveryone)
            {
                groups.Add(1);
            }
            var chosenGroups = _groupRepo.All().Where(e => groups.Contains(e.Id)).ToList();
            // Reading the flow's groups loads them, so that the context stores only the difference.
            flow.Groups = flow.Groups.Intersect(chosenGroups).Union(chosenGroups).ToList();
            UpdateInput(flow);
            _flowRepo.Update(flow);
            return RedirectToAction("Index", "ScanFlow");
        }

        /// <summary>
        /// A copy through the export, with the original's groups and an input of its own with the
        /// original input's settings.
        /// </summary>
        public ActionResult Copy(long id)
        {
            var flow = _flowRepo.Get(id);
            var copy = FromJson(ToJson(flow));
            copy.Name = string.Format(__("Copy of {0}"), flow.Name);
            copy.Input = flow.Input == null ? null : new Destination { Name = flow.Input.Name, Type = flow.Input.Type, ConnectionString = flow.Input.ConnectionString, Processing = flow.Input.Processing };
            copy.Groups = flow.Groups.ToList();
            _flowRepo.Update(copy);
            return RedirectToAction("Index");
        }

        [HttpPost]
        public JsonResult Delete(long id)
        {
            return DeleteMlt(new[] { id });
        }

        /// <summary>
        /// The flows are deleted one at a time, each with its input; the first that can't be deleted
        /// ends the request.
        /// </summary>
        [HttpPost]
        public JsonResult DeleteMlt(long[] ids)
        {
            if (ids == null)
            {
                return Json(new { success = false, message = __("No items were selected!") });
            }
            foreach (var flow in ids.Select(_flowRepo.Get).ToList())
            {
                try
                {
                    var input = flow.Input;
                    _configurationRepo.Delete(flow.ScanParameters.ToList());
                    _flowRepo.Delete(flow);
                    if (input != null)
                    {
                        _destinationRepo.Delete(input);
                    }
                }
                catch (Exception ex)
                {
                    Log.Error(ex, "Error during deleting scan flow.");
                    return Json(new { success = false, message = string.Format(__("Scan flow '{0}' has not been deleted!"), flow.Name) });
                }
            }
            return Json(new { success = true, message = __("Selected scan flows have been successfully deleted!") });
        }

        public ActionResult Export(long id)
        {
            var flow = _flowRepo.Get(id);
            return File(Encoding.UTF8.GetBytes(ToJson(flow)), "application/json", flow.Name + ".json");
        }

        [HttpPost]
        public ActionResult Import(HttpPostedFileBase file)
        {
            using (var reader = new StreamReader(file.InputStream))
            {
                _flowRepo.Update(FromJson(reader.ReadToEnd()));
            }
            return RedirectToAction("Index");
        }

        private ScanFlow NewFlow()
        {
            var flow = new ScanFlow { Type = Type(), Enabled = true, Groups = new List<Group>() };
            // Every flow holds the system parameters (resolution, sides, color, size, separate scan):
            // they are its ScanSettings.
            foreach (var parameter in _parameterRepo.All().Where(e => e.System).ToList())
            {
                flow.ScanParameters.Add(new ScanParameterConfiguration { Flow = flow, Parameter = parameter });
            }
            return flow;
        }

        /// <summary>
        /// The flow's settings and parameters; its destinations go by name, type and processing.
        /// </summary>
        private static string ToJson(ScanFlow flow)
        {
            return JsonConvert.SerializeObject(new
            {
                flow.Type, flow.Name, flow.Description, flow.Icon, flow.Enabled, flow.Order,
                flow.OutputJson, flow.SeparationSettingsJson, flow.ImageEnhancementsJson, flow.ZonesJson,
                Destination = Reference(flow.Destination),
                ScanParameters = flow.ScanParameters.Select(e => new { e.DefaultValue, e.Editable, e.Order, e.Parameter }),
                Destinations = flow.Destinations.Select(e => new { Destination = Reference(e.Destination), e.DeliverReport, e.DeliverAlways, e.Overall, e.Format, e.CustomFormat })
            });
        }

        private static object Reference(Destination destination)
        {
            return destination == null ? null : new { destination.Name, destination.Type, destination.Processing };
        }

        /// <summary>
        /// A new flow from an export: the parameters and destinations of this server with the same
        /// key or name; a parameter this server lacks is added with the flow.
        /// </summary>
        private ScanFlow FromJson(string json)
        {
            var flow = JsonConvert.DeserializeObject<ScanFlow>(json);
            flow.Destination = Find(flow.Destination);
            foreach (var configuration in flow.ScanParameters.Where(e => e.Parameter != null))
            {
                configuration.Parameter.Id = 0;
                configuration.Parameter = _parameterRepo.Get(configuration.Parameter.Key) ?? configuration.Parameter;
            }
            foreach (var secondary in flow.Destinations)
            {
                secondary.Destination = Find(secondary.Destination);
            }
            flow.Destinations = flow.Destinations.Where(e => e.Destination != null).ToList();
            return flow;
        }

        private Destination Find(Destination destination)
        {
            return destination == null ? null : _destinationRepo.All()
                .FirstOrDefault(e => e.Name == destination.Name && e.Type == destination.Type && e.Processing == destination.Processing);
        }
    }
}
