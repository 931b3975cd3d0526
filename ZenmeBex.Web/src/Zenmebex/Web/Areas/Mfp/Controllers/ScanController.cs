/*
 * Runs the panel's scan workflow. Index lists the enabled scan flows GroupEvaluate grants the
 * logged-in user, paged by the device resolution. The FlowDetail post merges posted parameters and
 * settings into a model rebuilt from the stored flow. It saves that model as JSON at ScanPath, so
 * ListSelect and ListSelected can reload and change it between requests. It then either opens a
 * value list or starts the scan through PerformScan. End closes a separated scan by writing its
 * part count and queuing it for the scan back end.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web.Mvc;
using System.Web.Services.Protocols;
using Newtonsoft.Json;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.HelperObjects;
using ZenmeBex.Contracts.Utils;
using ZenmeBex.ScanBackend.Metadata;
using ZenmeBex.Web.Areas.Mfp.Models;
using ZenmeBex.Web.DeviceLayer;
using ZenmeBex.Web.Helpers;
using ZenmeBex.Web.Helpers.Xerox;
using ZenmeBex.Web.License;

namespace ZenmeBex.Web.Areas.Mfp.Controllers
{
    /// <summary>
    /// The panel's scan screen: the user's scan flows, a flow's settings and the start of its scan
    /// on the device.
    /// </summary>
    [MfpAuthorize]
    public class ScanController : BaseMfpController
    {
        protected readonly IScanFlowRepository repository;
        private readonly IGroupRepository _groupRepo;
        private readonly IUserRepository _userRepo;
        private readonly Config _config;

        public ScanController(ICredentialRepository credentialRepository, IScanFlowRepository repository, IGroupRepository groupRepo, IUserRepository userRepo,
            IScanParameterRepository parRepo, IDeviceRepository devRepo, IJobRepository jobRepo, Config config, LicenseInfo license)
            : base(devRepo, jobRepo, license)
        {
            this.repository = repository;
            _groupRepo = groupRepo;
            _userRepo = userRepo;
            _config = config;
        }

        /// <summary>
        /// Scanning needs a device that allows capture and a user with the Scan right.
        /// </summary>
        protected override bool CheckAccessRights(Device device, AccessInfo accessInfo)
        {
            return device.AllowCapture() && accessInfo.Scan;
        }

        /// <summary>
        /// Subclasses return false to show every flow on one page.
        /// </summary>
        protected virtual bool SupportsPaging()
        {
            return true;
        }

        // GET: /Mfp/Scan/
        public ActionResult Index(int page = 0)
        {
            // Only enabled flows of type ScanFlow are listed, in their Order.
            var flows = new GroupEvaluate(_userRepo, _groupRepo, LoggedUser.Id).ScanFlows()
                .Where(e => e.Enabled && e.Type == FlowType.ScanFlow).OrderBy(e => e.Order).ToList();
            var model = new HomeScanViewModel { Page = page, Workflows = flows };
            if (SupportsPaging())
            {
                var pageSize = Device.Resolution.FlowItemsPerPage();
                model.Workflows = flows.Skip(page * pageSize).Take(pageSize).ToList();
                // Example: with 7 flows and 3 per page, page 1 shows flows 4–6, and 3+3=6 < 7
                // keeps Next on. Page 2 shows the 7th flow, and 9 is not below 7.
                model.EnableNext = page * pageSize + pageSize < flows.Count;
            }
            return View(model);
        }

        public ActionResult FlowDetail(long id)
        {
            return View(new FlowDetailViewModel(this, repository.Get(id)));
        }

        /// <summary>
        /// The flow's form: an Action names the list to choose a value from, else the scan starts.
        /// </summary>
        [HttpPost]
        public virtual ActionResult FlowDetail(FlowDetailViewModel model)
        {
            var scanFlow = repository.Get(model.Id);
            // The model is rebuilt from the stored flow, so only the editable posted values reach
            // it; the posted model serves only as a source of values.
            var model2 = new FlowDetailViewModel(this, scanFlow);
            var valid = ValidateParameters(model, model2, scanFlow);
            UpdateSettings(model2, model);
            // Saved before the Action branch so that ListSelect finds the values entered so far.
            PersistScanSession(model2);

            if (!string.IsNullOrEmpty(model.Action))
            {
                return RedirectToAction("ListSelect", new { key = model.Action });
            }
            // Validity is checked only after the Action branch, so a list can be opened while
            // required fields are still empty.
            if (!valid)
            {
                return View(model2);
            }

            // When separation is on, the code is made before the scan starts, so the same code
            // reaches the device and the result page.
            var separate = ParseSeprateConfiguration(model2);
            try
            {
                PerformScan(model, model2, scanFlow, separate.Code, CreateParameterFile(model2.Parameters), separate.Enabled, null);
            }
            catch (SoapException ex)
            {
                Log.Error(ex, "Error while starting scan: {0} ({1})", ex.Message, ex.Detail?.InnerText);
                ModelState.AddModelError("Settings", $"{ex.Message}: {ex.Detail?.InnerText}");
                return View(model2);
            }

            // Vendors.HewlettPackard panels get their own result page.
            var view = Device.Vendor == Vendors.HewlettPackard ? "PerformScan.hp" : "PerformScan";
            return View(view, new PerformScanViewModel(scanFlow, Device, separate.Enabled, separate.Code));
        }

        public ActionResult ListSelect(string key, int page = 0, string filter = null, string search = null)
        {
            // The key must name a parameter or setting of the saved model; First throws otherwise.
            var model = new ListSelectViewModel(Parameters(ReloadScanSession()).First(e => e.Key == key), page, Device.Resolution.ListItemsPerPage());
            model.UseFilter(filter);
            model.UseSearch(search);
            return View(model);
        }

        public ActionResult ListSelected(string key, string code)
        {
            var model = ReloadScanSession();
            foreach (var par in Parameters(model).Where(e => e.Key == key))
            {
                par.Value = code;
                // The label is the chosen item's text, or the code itself when there is no select
                // list or the code is not in it.
                par.Label = par.SelectList?.FirstOrDefault(e => e.Value == code)?.Text ?? code;
            }
            PersistScanSession(model);
            // The changed model is saved, and the flow form is shown again with it.
            return View("FlowDetail", model);
        }

        /// <summary>
        /// The panel script's keep-alive (_script): answers while the server is up.
        /// </summary>
        public ActionResult Tick()
        {
            return new HttpStatusCodeResult(200);
        }

        /// <summary>
        /// Finishes a separated scan: the number of its parts goes beside them, and the scan back
        /// end delivers them once that many have arrived.
        /// </summary>
        public ActionResult End(string code, int pages)
        {
            if (!string.IsNullOrEmpty(code))
            {
                // Path.GetFileName drops any directory part of the code, so "a/b" uses "b".
                // CreateDirectory leaves an existing folder as it is.
                var directory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "zenmebex", Path.GetFileName(code)));
                var endFile = Path.Combine(directory.FullName, ".end");
                // The .end file holds the page count, for example "3" for a three-part scan.
                System.IO.File.WriteAllText(endFile, pages.ToString());
                // Queued with the Scan2ZenmeBex folder under the home directory as its base.
                ScanPool.AddJob(new ScanRequest { Path = endFile, BaseDirectory = Path.Combine(StaticHolder.HomeDirectory, "App_Data", "Scan2ZenmeBex") });
            }
            // An empty code only returns to the list.
            return RedirectToAction("Index");
        }

        private static IEnumerable<AbstractParameter> Parameters(FlowDetailViewModel model)
        {
            // Parameters come first and settings after, so a key lookup searches both.
            return model.Parameters.Cast<AbstractParameter>().Concat(model.Settings);
        }

        /// <summary>
        /// Takes the posted values of the flow's editable parameters; false if a required one is empty.
        /// </summary>
        protected bool ValidateParameters(FlowDetailViewModel model, FlowDetailViewModel model2, ScanFlow scanFlow)
        {
            var valid = true;
            foreach (var par in model2.Parameters)
            {
                // Posted values are matched by key. A null posted list leaves every value as the
                // flow had it.
                var posted = model.Parameters?.FirstOrDefault(e => e.Key == par.Key);
                if (par.Editable && posted != null)
                {
                    // Non-editable parameters keep the flow's value even when a value is posted.
                    par.Value = posted.Value;
                }
                // The required check runs on the final value, so it also catches a required,
                // non-editable parameter that the flow left empty.
                if (par.Required && string.IsNullOrEmpty(par.Value))
                {
                    ModelState.AddModelError("Parameters", string.Format(__("{0} is required."), par.Title));
                    valid = false;
                }
            }
            return valid;
        }

        /// <summary>
        /// Takes the posted values of the flow's editable settings.
        /// </summary>
        protected virtual void UpdateSettings(FlowDetailViewModel model2, FlowDetailViewModel model)
        {
            foreach (var par in model2.Settings.Where(e => e.Editable))
            {
                var posted = model.Settings?.FirstOrDefault(e => e.Key == par.Key);
                if (posted != null)
                {
                    par.Value = posted.Value;
                    // A value missing from the select list gets an empty label.
                    par.Label = par.SelectList.FirstOrDefault(e => e.Value == par.Value)?.Text ?? string.Empty;
                }
            }
        }

        protected void PersistScanSession(FlowDetailViewModel model)
        {
            // The whole model, parameters and settings, is written as JSON and replaces what the
            // file at ScanPath held.
            System.IO.File.WriteAllText(ScanPath(), JsonConvert.SerializeObject(model));
        }

        protected FlowDetailViewModel ReloadScanSession()
        {
            // File.ReadAllText throws when the file does not exist, so this needs an earlier
            // PersistScanSession.
            return JsonConvert.DeserializeObject<FlowDetailViewModel>(System.IO.File.ReadAllText(ScanPath()));
        }

        /// <summary>
        /// A separated scan (setting set_separate) gets a code that joins its parts.
        /// </summary>
        protected SeparateConfiguration ParseSeprateConfiguration(FlowDetailViewModel model)
        {
            bool enabled;
            // TryParse leaves false for a missing setting or for any value other than true or
            // false; case is ignored.
            bool.TryParse(model.Settings.FirstOrDefault(e => e.Key == ScanFlow.SeparateScan)?.Value, out enabled);
            // The N format gives 32 hex digits without hyphens, which End later uses as a
            // directory name.
            return new SeparateConfiguration { Enabled = enabled, Code = enabled ? Guid.NewGuid().ToString("N") : null };
        }

        /// <summary>
        /// Starts the scan on the device where its layer starts scans (Epson, Kyocera); other panels
        /// start it themselves from the PerformScan page and upload the result.
        /// </summary>
        protected void PerformScan(FlowDetailViewModel model, FlowDetailViewModel model2, ScanFlow scanFlow, string code, string parameterFile, bool separate, string scanContext)
        {
            // Yields null for a setting the flow lacks, which leaves that ScanSettings field null.
            Func<string, string> value = key => model2.Settings.FirstOrDefault(e => e.Key == key)?.Value;
            var settings = new ScanSettings
            {
                UserId = LoggedUser.Id.ToString(),
                DeviceId = Device.Id.ToString(),
                FlowId = scanFlow.Id.ToString(),
                ParameterFile = parameterFile,
                SeparateCode = code,
                Separate = separate.ToString(),
                MediaSize = value(ScanFlow.Size),
                Colority = value(ScanFlow.Color),
                Resolution = value(ScanFlow.Resolution),
                Sides = value(ScanFlow.Sides),
            };

            if (Device.Vendor == Vendors.Xerox)
            {
                // The device's script starts odScan.xst (PerformScan): the template carries the
                // chosen settings, and its metadata tells the upload whose scan it is.
                var metadata = new Dictionary<string, string> { { "userID", settings.UserId }, { "deviceID", settings.DeviceId }, { "flowID", settings.FlowId } };
                // The optional entries are added only when present.
                if (!string.IsNullOrEmpty(parameterFile)) metadata.Add("parameterFile", parameterFile);
                if (code != null) metadata.Add("separationCode", code);
                var template = new XeroxScanTemplate(Server.MapPath("~/Content/xerox/odScan.xst"), _config);
                // The binding passed is the SSL one when the device prefers SSL.
                template.Inject(model2.Settings, scanFlow, Device.PreferSsl ? IISHelper.GetSslBinding(Device.Ip) : IISHelper.GetBinding(Device.Ip), metadata);
                if (!XeroxProxy.UpdateTemplate(Device, template.ToString()))
                {
                    throw new InvalidOperationException("The device did not take the scan template.");
                }
            }
            // The Vendors.Epson layer also gets the FTP configuration; a start that returns false
            // throws.
            if (Device.Vendor == Vendors.Epson && !new EpsonLayer(Device).StartScan(settings, _config.Ftp))
            {
                throw new InvalidOperationException("The device did not start the scan.");
            }
            // The Vendors.Kyocera layer also gets the flow's output format. Vendors not checked
            // here get no device call from this method.
            if (Device.Vendor == Vendors.Kyocera)
            {
                var result = new KyoceraLayer(Device).StartScan(settings, scanFlow.Output.Format);
                if (!result.Result)
                {
                    throw new InvalidOperationException("The device did not start the scan.");
                }
            }
        }
    }
}
