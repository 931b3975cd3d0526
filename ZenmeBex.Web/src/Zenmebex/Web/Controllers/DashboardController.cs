using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Web;
using System.Web.Mvc;
using Newtonsoft.Json;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Enums;
using ZenmeBex.Contracts.Utils;
using ZenmeBex.ScanBackend;
using ZenmeBex.Web.Helpers;
using ZenmeBex.Web.License;
using ZenmeBex.Web.Models;

namespace ZenmeBex.Web.Controllers
{
    /// <summary>
    /// The page a user lands on after signing in: counts, the last week's operations, the user's
    /// password, and for the administrator the license and its activation.
    /// </summary>
    [Authorize]
    public class DashboardController : BaseController
    {
        private readonly LicenseInfo _license;
        private readonly IUserRepository _userRepo;
        private readonly IDeviceRepository _deviceRepo;
        private readonly IDepartmentRepository _departmentRepo;
        private readonly IScanFlowRepository _flowRepo;
        private readonly IGroupRepository _groupRepo;
        private readonly IAccountingRepository _accountingRepo;
        private readonly IDestinationRepository _destinationRepo;
        private readonly ICredentialRepository _credentialRepo;

        public DashboardController(LicenseInfo license, IUserRepository userRepo, IDeviceRepository deviceRepo,
            IDepartmentRepository departmentRepo, IScanFlowRepository flowRepo, IGroupRepository groupRepo,
            IAccountingRepository accountingRepo, IDestinationRepository destinationRepo, ICredentialRepository credentialRepo)
        {
            _license = license;
            _userRepo = userRepo;
            _deviceRepo = deviceRepo;
            _departmentRepo = departmentRepo;
            _flowRepo = flowRepo;
            _groupRepo = groupRepo;
            _accountingRepo = accountingRepo;
            _destinationRepo = destinationRepo;
            _credentialRepo = credentialRepo;
        }

        private long UserId => ((ZenmeBexPrincipal)User).Id;

        /// <summary>
        /// The operations of the last seven days are the user's own; the administrator sees all.
        /// </summary>
        public ActionResult Index()
        {
            var user = _userRepo.Get(UserId);
            var evaluate = new GroupEvaluate(user, _groupRepo.Get(1));

            var model = new DashboardViewModel
            {
                License = _license,
                Devices = _deviceRepo.All().Count(),
                Users = _userRepo.All().Count(),
                Departments = _departmentRepo.All().Count(),
                ScanFlows = _flowRepo.All().Count(),
                DefProject = evaluate.DefaultProject()?.Code,
                RemainingPages = -1
            };
            model.AddProjects(evaluate.Projects().ToList());
            model.AddFlows(evaluate.ScanFlows().ToList());

            var filter = new AccFilter
            {
                From = DateTime.Today.AddDays(-6),
                To = DateTime.Now,
                UserId = User.IsInRole("Admin") ? 0 : UserId
            };
            model.daysData = _accountingRepo.Statistics(filter)
                .GroupBy(e => new { e.Date.Date, e.Operation })
                .Select(e => new PerformanceStat { Date = e.Key.Date, Operation = e.Key.Operation, OperationCount = e.Sum(x => x.OperationCount) })
                .OrderBy(e => e.Date)
                .ToList();
            model.Prints = model.daysData.Where(e => e.Operation == JobType.Print).Sum(e => e.OperationCount);
            model.Copies = model.daysData.Where(e => e.Operation == JobType.Copy).Sum(e => e.OperationCount);
            model.Scans = model.daysData.Where(e => e.Operation == JobType.Scan).Sum(e => e.OperationCount);

            return View(model);
        }

        [ChildActionOnly]
        public ActionResult ChangePassword()
        {
            return PartialView(NewPasswordModel(_userRepo.Get(UserId)));
        }

        /// <summary>
        /// The original password must match the stored one, and the new one its confirmation.
        /// </summary>
        [HttpPost]
        public ActionResult ChangePassword(ChangePasswordViewModel model)
        {
            var user = _userRepo.Get(UserId);
            var result = NewPasswordModel(user);
            var password = user.Credentials.FirstOrDefault(e => e.Type == CredentialType.Password);

            if (password == null || password.Value != model.Original)
            {
                result.Message = __("The original password is not correct.");
            }
            else if (string.IsNullOrEmpty(model.New) || model.New != model.Confirmation)
            {
                result.Message = __("The new password and its confirmation differ.");
            }
            else
            {
                password.Value = model.New;
                _userRepo.Update(user);
                result.Ok = true;
                result.Message = __("The password has been changed.");
            }

            return PartialView(result);
        }

        private static ChangePasswordViewModel NewPasswordModel(User user)
        {
            return new ChangePasswordViewModel
            {
                Type = 0,
                Pin = user.Credentials.FirstOrDefault(e => e.Type == CredentialType.PIN)
            };
        }

        /// <summary>
        /// A new PIN for the signed-in user; the page shows the value that comes back.
        /// </summary>
        public ActionResult GeneratePin()
        {
            return Content(PinGenerator.GeneratePin(_userRepo.Get(UserId), _credentialRepo));
        }

        /// <summary>
        /// The uploaded documents go to the chosen scan flow of the signed-in user, as a mobile
        /// upload: in a folder of their own, with a JSON descriptor that names the flow and the user.
        /// </summary>
        [HttpPost]
        public ActionResult ImportDocument(long defFlow)
        {
            var dir = FileUtils.CreateRandomDirectory(Server.MapPath("~/App_Data/Upload"), 6);
            foreach (string name in Request.Files)
            {
                var file = Request.Files[name];
                file.SaveAs(Path.Combine(dir.FullName, Path.GetFileName(file.FileName)));
            }
            var descriptor = Path.Combine(dir.FullName, "document.json");
            System.IO.File.WriteAllText(descriptor, JsonConvert.SerializeObject(new Dictionary<string, long> { { "flowID", defFlow }, { "userID", UserId } }));
            ScanPool.AddJob(new ScanRequest { Path = descriptor, BaseDirectory = Server.MapPath("~/App_Data/Scan2ZenmeBex") });
            return RedirectToAction("Index");
        }

        /// <summary>
        /// The code the user copied from a cloud service's sign-in. For OneDrive it is the whole
        /// address the sign-in ended at, whose query holds the code.
        /// </summary>
        [HttpPost]
        public ActionResult FinishAuthorization(DestinationTypes type, string code)
        {
            if (type == DestinationTypes.OneDrivePersonal && code != null)
            {
                SaveToken(CredentialType.OneDrivePersonalToken, OneDriveHelper.GetPersonalRefreshToken(DestinationController.OneDriveCode(code)));
            }
            else
            {
                Log.Warn("Unprocessed token: {0}", type);
            }
            return RedirectToAction("Index");
        }

        /// <summary>
        /// OneDrive for Business sends the user back here with the code (state 0), which is redeemed
        /// with the settings of the business OneDrive destination.
        /// </summary>
        public ActionResult OneDriveConfirm(string code)
        {
            var destination = _destinationRepo.All().First(e => e.Type == DestinationTypes.OneDriveBusiness);
            var conf = OneDriveHelper.GetBusinessRefreshToken(JsonConvert.DeserializeObject<OneDriveConfiguration>(destination.ConnectionString), code, true);
            return new OAuthController(_destinationRepo, _userRepo).BaseOAuthUpdate<OneDriveConfiguration>(CredentialType.OneDriveBusinessToken, "User", UserId, e =>
            {
                e.EndpointUri = conf.EndpointUri;
                e.ResourceId = conf.ResourceId;
                e.Token = conf.Token;
            });
        }

        /// <summary>
        /// The user's personal OneDrive token, which OneDriveStorage reads as it is (the OAuth
        /// controller keeps a user's tokens as JSON); a token the service did not give is not kept.
        /// </summary>
        private void SaveToken(CredentialType type, string value)
        {
            if (value == null)
            {
                return;
            }
            var user = _userRepo.Get(UserId);
            var credential = user.Credentials.FirstOrDefault(e => e.Type == type);
            if (credential == null)
            {
                user.Credentials.Add(new Credential(user, type, value));
            }
            else
            {
                credential.Value = value;
            }
            _userRepo.Update(user);
        }

        /// <summary>
        /// The user's certificate (for signing scanned documents), if any.
        /// </summary>
        [ChildActionOnly]
        public ActionResult UserCertificate()
        {
            var user = _userRepo.Get(UserId);
            // The path is given in full: the route's controller name may be lower case ("/dashboard"),
            // and the views that are not precompiled are files, whose names are case-sensitive here.
            return PartialView("~/Views/Dashboard/UserCertificate.cshtml", user.Credentials.FirstOrDefault(e => e.Type == CredentialType.UserCertificate));
        }

        /// <summary>
        /// The cloud services of the configured destinations that need the user's own
        /// authorization, and whether the user has given it.
        /// </summary>
        [ChildActionOnly]
        public ActionResult ExternalTokens()
        {
            var user = _userRepo.Get(UserId);
            var types = new List<DestinationTypes> { DestinationTypes.Box, DestinationTypes.DropBox, DestinationTypes.GoogleDrive, DestinationTypes.OneDrivePersonal, DestinationTypes.OneDriveBusiness };
            var model = new ExternalTokensViewModel { IsLocalhost = Request.IsLocal };
            foreach (var type in _destinationRepo.All().Select(e => e.Type).Distinct().ToList().Where(types.Contains))
            {
                model.Tokens.Add(new ExternalToken
                {
                    Type = type,
                    Icon = type.IconName(),
                    HasIcon = type.HasIcon(),
                    IsAuthorized = user.Credentials.Any(e => e.Type == type.MapCredential())
                });
            }
            return PartialView("~/Views/Dashboard/ExternalTokens.cshtml", model);
        }

        /// <summary>
        /// Online (activationtype 0): the license server returns the license file, which is saved
        /// to App_Data/License and loaded. Offline (1): the request code that the user takes to the
        /// license server by hand.
        /// </summary>
        [HttpPost]
        [Authorize(Roles = "Admin")]
        public ActionResult Activate(int activationtype, string serialNumber)
        {
            if (activationtype == 1)
            {
                return Json(new { success = true, request = LicenseServerHelper.OfflineActivate(serialNumber) });
            }

            return Json(SaveLicense(Ask(() => LicenseServerHelper.Activate(serialNumber)), serialNumber));
        }

        /// <summary>
        /// The license file that the license server made for an offline activation.
        /// </summary>
        [HttpPost]
        [Authorize(Roles = "Admin")]
        public ActionResult LicenceUpload(HttpPostedFileBase file)
        {
            if (file == null)
            {
                return Json(new { success = false, message = __("No license file was sent.") });
            }

            using (var reader = new StreamReader(file.InputStream))
            {
                return Json(StoreLicense(reader.ReadToEnd(), Path.GetFileNameWithoutExtension(file.FileName)));
            }
        }

        [HttpPost]
        [Authorize(Roles = "Admin")]
        public ActionResult RefreshLicense()
        {
            SaveLicense(Ask(() => LicenseServerHelper.Refresh(_license.Number, _license.Guid)), _license.Number);
            return PartialView("_License", _license);
        }

        [HttpPost]
        [Authorize(Roles = "Admin")]
        public ActionResult Deactivate()
        {
            var response = Ask(() => LicenseServerHelper.Deactivation(_license.Number, _license.Guid));
            if (response == null || response.StatusCode != HttpStatusCode.OK)
            {
                return Json(new { success = false, message = __("The license server refused the deactivation.") });
            }

            System.IO.File.Delete(Path.Combine(LicenseFolder, _license.Filename));
            _license.Reload(LicenseFolder);
            return Json(new { success = true });
        }

        private string LicenseFolder => Server.MapPath("~/App_Data/License");

        /// <summary>
        /// The license server's answer, or null when it cannot be reached.
        /// </summary>
        private static HttpWebResponse Ask(Func<HttpWebResponse> request)
        {
            try
            {
                return request();
            }
            catch (System.Net.WebException ex)
            {
                Log.Warn(ex, "The license server could not be reached.");
                return null;
            }
        }

        private object SaveLicense(HttpWebResponse response, string number)
        {
            if (response == null || response.StatusCode != HttpStatusCode.OK)
            {
                Log.Warn("The license server did not activate {0}.", number);
                return new { success = false, message = __("The license server refused the activation.") };
            }

            using (var reader = new StreamReader(response.GetResponseStream()))
            {
                return StoreLicense(reader.ReadToEnd(), number);
            }
        }

        /// <summary>
        /// The file is named by the license number and loaded; a file the license check refuses
        /// is not kept.
        /// </summary>
        private object StoreLicense(string content, string number)
        {
            var file = Path.Combine(LicenseFolder, number + ".lic");
            System.IO.File.WriteAllText(file, content);
            try
            {
                _license.Reload(LicenseFolder);
            }
            catch (Exception ex)
            {
                Log.Warn(ex, "License {0} is not valid.", number);
                System.IO.File.Delete(file);
                _license.Reload(LicenseFolder);
                return new { success = false, message = __("The license is not valid.") };
            }

            return new { success = _license.IsActivated() };
        }
    }
}
