/*
 * Drives scanning from the terminal on top of the Mfp scan controller, answering with JSON instead
 * of pages. FlowDetail loads the posted flow, validates and copies the chosen settings, saves them
 * as the scan session and, when valid, starts the first scan under a fresh six-character context.
 * NextPage reloads that session and starts another scan under the code FlowDetail returned, so it
 * depends on FlowDetail having run and persisted the session first.
 */
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.HelperObjects;
using ZenmeBex.Web.Areas.Mfp.Models;
using ZenmeBex.Web.Controllers;
using ZenmeBex.Web.Helpers;
using ZenmeBex.Web.License;
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Web.Mvc;
using System.Web.Services.Protocols;

namespace ZenmeBex.Web.Areas.Terminal.Controllers
{
    public class ScanController : Mfp.Controllers.ScanController
    {
        public ScanController(
            ICredentialRepository credentialRepository,
            IScanFlowRepository repository,
            IGroupRepository groupRepo,
            IUserRepository userRepo,
            IScanParameterRepository parRepo,
            IDeviceRepository devRepo,
            IJobRepository jobRepo,
            Config config,
            LicenseInfo license
            ) : base(
            credentialRepository,
            repository,
            groupRepo,
            userRepo,
            parRepo,
            devRepo,
            jobRepo,
            config,
            license
            )
        { }

        /// <summary>
        /// Tells the base controller that the terminal's lists do not page.
        /// </summary>
        protected override bool SupportsPaging()
        {
            return false;
        }

        protected override void UpdateSettings(FlowDetailViewModel model2, FlowDetailViewModel model)
        {
            foreach (var par in model2.Settings)
            {
                // Each setting takes the posted value under its own key; the key must exist in the
                // posted Settings2 and the value must match exactly one select-list option, or the
                // indexer or Single throws.
                par.Value = model.Settings2[par.Key];
                par.Label = par.SelectList.Single(e => e.Value == par.Value).Text;
            }

            // model2 now holds the posted dictionary object itself, which FlowDetail later adds
            // scanContext and format to.
            model2.Settings2 = model.Settings2;
        }

        [HttpPost]
        public override ActionResult FlowDetail(FlowDetailViewModel model)
        {
            // The N format has no hyphens, so the context is the first six hex digits of a random
            // Guid.
            string scanContext = Guid.NewGuid().ToString("N").Substring(0, 6);
            // Pages stays -1 and Code null when validation fails or the scan throws, and the
            // client receives them that way.
            int Pages = -1;
            string Code = null;

            var scanFlow = repository.Get(model.Id);
            var model2 = new FlowDetailViewModel(this, scanFlow);
            // Settings are copied and the session saved even when validation fails, so NextPage
            // can reload them.
            var valid = ValidateParameters(model, model2, scanFlow);
            UpdateSettings(model2, model);

            PersistScanSession(model2);

            if (valid)
            {
                SeparateConfiguration separate = ParseSeprateConfiguration(model2);
                string parameterFile = CreateParameterFile(model.Parameters);

                try
                {
                    PerformScan(model, model2, scanFlow, separate.Code, parameterFile, separate.Enabled, scanContext);
                    // Pages is 1 only when separation is enabled and has a code, else 0; with
                    // separation on and a code set, the client gets 1 and that code to pass to
                    // NextPage.
                    Pages = separate.Enabled && separate.Code != null ? 1 : 0;
                    Code = separate.Code;
                }
                catch (SoapException ex)
                {
                    // A SOAP fault's message and detail text become a Settings model error, so the
                    // client sees them in errors; other exceptions are only logged.
                    Log.Error(ex, "Error while starting scan: {0} ({1})", ex.Message, ex.Detail?.InnerText);
                    ModelState.AddModelError("Settings", $"{ex.Message}: {ex.Detail?.InnerText}");
                }
                catch (Exception ex)
                {
                    Log.Error(ex, "Error while starting scan: {0}", ex.Message);
                }
            }

            // Sent back in settings so the client can tie later requests to this scan context.
            model2.Settings2.Add("scanContext", scanContext);
            // The output format goes as its integer value, so a format member with value 2 becomes
            // "2".
            model2.Settings2.Add("format", ((int)scanFlow.Output.Format).ToString() ?? "");

            // Every model-state error message is flattened into one sequence for the JSON reply.
            var errors = ModelState.Values.SelectMany(v => v.Errors.Select(b => b.ErrorMessage));

            return Json(new
            {
                Pages,
                Code,
                errors,
                settings = model2.Settings2,
            });
        }

        public ActionResult NextPage(string code)
        {
            // The literal "undefined" from the client is refused with false before any session or
            // scan work.
            if (code == "undefined")
            {
                return Json(false);
            }

            bool success = true;
            var model = ReloadScanSession();
            var scanFlow = repository.Get(model.Id);
            string epluginBarcode = "TODO";
            // Each separation code gets its own folder, <temp>/zenmebex/<code>.
            string epsonPath = Path.Combine(Path.GetTempPath(),"zenmebex", code);
            if (Device.Vendor == Vendors.Epson)
            {

                if (Directory.Exists(epsonPath))
                {
                    string epsonFile = Directory.EnumerateFiles(epsonPath, "epson*").FirstOrDefault();
                    if (epsonFile != null)
                    {
                        // The whole path is split, not only the file name, and the fifth part is
                        // taken: for a path with parts a_b_c_d_e the value is e.
                        epluginBarcode = epsonFile.Split('_')[4];
                    }
                }
            }

            try
            {
                // The reloaded session model serves as both models, the code as both separation
                // code and scan context, and separation is forced on.
                PerformScan(model, model, scanFlow, code, epluginBarcode, true, code);

            }
            catch (Exception ex)
            {
                success = false;
                Log.Error(ex, "Error while starting scan: {0}", ex.Message);
            }

            // false means the scan threw; the exception is only logged.
            return Json(success);
        }
    }
}
