using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Enums;
using ZenmeBex.Contracts.HelperObjects;
using ZenmeBex.Contracts.Utils;
using ZenmeBex.ScanBackend.Metadata;
using ZenmeBex.Web.Areas.Mfp.Models;
using ZenmeBex.Web.Controllers;
using ZenmeBex.Web.Helpers;
using ZenmeBex.Web.License;
using System.IO;
using System.Linq;
using System.Security.Principal;
using System.Web;
using System.Web.Mvc;
using System.Web.Security;
using ZenmeBex.Ipp;

namespace ZenmeBex.Web.Areas.Mfp.Controllers
{
	/// <summary>
	/// Represents the base controller for all MFP specific controllers.
	/// </summary>
	[HandleError]
	[OutputCache(NoStore = true, Duration = 0)]
	public abstract class BaseMfpController : BaseController
	{
		#region Constants
		/// <summary>
		/// Represents the print controller.
		/// </summary>
		protected const string Print = "Print";

		/// <summary>
		/// Represents the scan controller.
		/// </summary>
		protected const string Scan = "Scan";

		/// <summary>
		/// Represents the simple controller.
		/// </summary>
		protected const string Simple = "Simple";

		/// <summary>
		/// Represents the insufficient rights controller.
		/// </summary>
		protected const string InsufficientRights = "InsufficientRights";

		#endregion

		#region Members
		/// <summary>
		/// Holds the data model instance for future references.
		/// </summary>
		protected readonly IDeviceRepository DeviceRepository;

		/// <summary>
		/// Holds the job data model instance for future references.
		/// </summary>
		protected readonly IJobRepository JobRepository;

		/// <summary>
		/// Represents the current license Info.
		/// </summary>
		protected LicenseInfo license;
		#endregion

		#region Properties
		/// <summary>
		/// Represents the device.
		/// </summary>
		public Device Device { get; protected set; }

		/// <summary>
		/// Represents the currently logged in user.
		/// </summary>
		public User LoggedUser { get; protected set; }
		#endregion

		#region Constructor
		/// <summary>
		/// Initializes a new instance of the BaseController using the given data access models.
		/// </summary>
		/// <param name="deviceRepository">The data access model for devices.</param>
		/// <param name="jobRepository">The data access model for jobs.</param>
		/// <param name="license">The Zenmebex license</param>
		protected BaseMfpController(IDeviceRepository deviceRepository, IJobRepository jobRepository, LicenseInfo license)
		{
			DeviceRepository = deviceRepository;
			JobRepository = jobRepository;
			this.license = license;
		}
		#endregion
		#region Methods

		/// <summary>
		/// Checks whether the given access rights allow the use of the controller on the given device.
		/// </summary>
		/// <param name="device">The current device.</param>
		/// <param name="accessInfo">The access rights of the logged in user, if any.</param>
		/// <returns>True if access is allowed; otherwise false.</returns>
		protected abstract bool CheckAccessRights(Device device, AccessInfo accessInfo);

		/// <summary>
		/// Loads the current device instance.
		/// </summary>
		protected override void OnActionExecuting(ActionExecutingContext filterContext)
		{
			base.OnActionExecuting(filterContext);

			var ip = Request.UserHostAddress;
			if (Request.Params.AllKeys.Contains("ip"))
			{
				ip = Request.Params["ip"];

				Session["ip"] = ip;
			}
			else if (Session["ip"] != null)
			{
				ip = (string)Session["ip"];
			}

			Device = DeviceRepository.GetByIp(ip, true);

			ViewBag.Ip = ip;
			ViewBag.CssLayout = "layout.less";
			ViewBag.IconDirectory = "skin";
			ViewBag.LargeLayout = true;
			ViewBag.ShowExit = true;

			if (Device?.Vendor == Vendors.HewlettPackard && User != null)
			{
				if (User.GetType() == typeof(ZenmeBexPrincipal))
				{
					var loggedUser = ((ZenmeBexPrincipal)User).User;
					// If this is true, the user is logged in a different browser session from the device.
					var authHandshake = AuthHelper.Get(Device.Ip);
					if (authHandshake != null && authHandshake.User != null && authHandshake.User.Id != loggedUser.Id)
					{
						if (Log.IsWarnEnabled) Log.Warn("Different browser session than device.. reseting...");
						RemoveUserSession();
					}
				}
			}
			LoadLoggedUser();
            
			if (!license.IsCorrectIntegrity)
			{
				filterContext.Result = RedirectToAction("LicenseProblem", "InsufficientRights");
			}

			if (!CheckAccessRights(Device, LoggedUser?.AccessInfo))
			{
				filterContext.Result = RedirectToAction("Index", "InsufficientRights");
			}

			if (Device != null)
			{
				ViewBag.Resolution = Device.Resolution;
				ViewBag.SupportsSwipe = Device.Vendor != Vendors.HewlettPackard && Device.Vendor != Vendors.Sharp;
				ViewBag.LargeLayout = (Device.TerminalLayout == TerminalLayout.Vertical || (Device.TerminalLayout == TerminalLayout.Auto && ScreenResolutionHelper.Height(Device.Resolution) > 350));
				ViewBag.SignoutAction = ShowExit() ? "Exit" : "Signout";
				ViewBag.SignoutIcon = ShowExit() ? "exit" : "signout";
				ViewBag.SignoutLabel = __(ShowExit() ? "Exit" : "Sign out");
				ViewBag.EnableTimeout = !Device.DeviceAuthentication;

				if (license != null || Device.AllowPrint())
				{
					if (Session["capabilities"] == null)
					{
						Session["capabilities"] = LoadCapabilities();
					}
				}

				ViewBag.ShowPrintAll = Device.AllowPrint() && !StaticHolder.Configuration.Print.DisableQueues;
				ViewBag.ShowPrint = Device.AllowPrint() && Device.DisplaySetting != DisplaySettings.OnlyScan && LoggedUser != null && LoggedUser.AccessInfo.Print && !StaticHolder.Configuration.Print.DisableQueues;
				ViewBag.ShowScan = Device.AllowCapture() && Device.DisplaySetting != DisplaySettings.OnlyPrint && LoggedUser != null && LoggedUser.AccessInfo.Scan;
                ViewBag.ShowCloud = Device.AllowPrint() && LoggedUser != null && LoggedUser.AccessInfo.Connectors > 0;
                ViewBag.ShowProjects = StaticHolder.Configuration.Print.UseProjects && Device.Vendor == Vendors.KM && LoggedUser != null && LoggedUser.AccessInfo.Projects > 0 && (Device.Model == null || Device.Model.IndexOf("hideProjects") == -1);

                ViewBag.ShowCompactMenu = ViewBag.ShowPrint && ViewBag.ShowScan && ViewBag.ShowCloud && ViewBag.ShowProjects && ScreenResolutionHelper.Height(Device.Resolution) <= 480;

				if (Device.Resolution == ScreenResolution.Unknown && Device.Vendor == Vendors.Ricoh)
				{
					var isPrintingPhone = Request.UserAgent.Contains("NetFront/3.4");
					Device.Resolution = isPrintingPhone ? ScreenResolution.PrintingPhone : ScreenResolution.Standard;
					DeviceRepository.Update(Device);
				}

                if (Device.Resolution == ScreenResolution.ScanningConsole)
				{
					ViewBag.CssLayout = "layout-small.less";
					ViewBag.IconDirectory = "647587";
				}
				else if (Device.Vendor == Vendors.Ricoh && Device.Resolution == ScreenResolution.PrintingPhone)
				{
					ViewBag.CssLayout = "layout-640.less";
				}
                else if (Device.Resolution == ScreenResolution.SmartSharp || Device.Resolution == ScreenResolution.Smart)
				{
					ViewBag.CssLayout = "layout-1024.less";
				}
			}

			ViewBag.GreenButton = "";


		}

        /// <summary>
        /// Loads the logged in user instance if any provided.
        /// </summary>
        protected virtual void LoadLoggedUser()
		{
			if (User != null && User.GetType() == typeof(ZenmeBexPrincipal))
			{
				LoggedUser = ((ZenmeBexPrincipal)User).User;
                ViewBag.Department = LoggedUser.DepartmentTitle;
			}
		}
        #endregion
        protected void RemoveUserSession()
		{
			if (!string.IsNullOrEmpty(User.Identity.Name))
			{
				Log.Debug("User {0} has been logged out on device {1}.", User.Identity.Name, Device.Name);
			}

			FormsAuthentication.SignOut();
			HttpContext.User = new GenericPrincipal(new GenericIdentity(string.Empty), null);
		}

		private bool ShowExit()
		{
			return Device.AuthenticationMethod == AuthenticationMethods.NoAuthentication || Device.DeviceAuthentication;
		}

		/// <summary>
		/// Loads the device capabilities for ipp devices.
		/// </summary>
		/// <returns>The <see cref="PrinterCapabilities"/> holding the capabilities of the device.</returns>
		private PrinterCapabilities LoadCapabilities()
		{
			PrinterCapabilities loadedCapabilities = null;
			if (Device.Vendor == Vendors.Ricoh)
			{
				loadedCapabilities = PrinterCapabilities.Simple;
			}
			else if (Device.Ip != "::1")
			{
				var path = string.Format("{0}/zenmebex/sessions/{1}.ipp", Path.GetTempPath(),
					Request.UserHostAddress.GetHashCode());

				if (System.IO.File.Exists(path))
				{
					loadedCapabilities = JsonConvert.DeserializeObject<PrinterCapabilities>(System.IO.File.ReadAllText(path));
				}
				else
				{
					loadedCapabilities = IppHelper.PrinterCapabilities(Device, 5);
					if (loadedCapabilities != PrinterCapabilities.Empty) {
						var json = JsonConvert.SerializeObject(loadedCapabilities);

						System.IO.File.WriteAllText(path, json);
					}
				}
			}
			else
			{
				loadedCapabilities = PrinterCapabilities.Localhost;
			}

			return loadedCapabilities;
		}

		/// <summary>
		/// Loads the scan file.
		/// </summary>
		/// <returns>The scan file path.</returns>
		protected string ScanPath()
		{
			return string.Format("{0}/zenmebex/sessions/{1}.scan", Path.GetTempPath(), Request.UserHostAddress.GetHashCode());
		}

		/// <summary>
		/// Returns the default controller based on the current Device display settings and user access.
		/// </summary>
		/// <returns>Returns the default action result for the user based on the user rights and available devices.</returns>
		protected string DefaultController(string operation = null)
		{
            AccessInfo accessInfo = LoggedUser.AccessInfo;

            if (Device.Vendor == Vendors.Xerox)
			{
				return Simple;
			}

			if (string.IsNullOrEmpty(operation) && Device.License == MfpLicense.Full)
			{
				if ((!accessInfo.Print && !accessInfo.Scan) ||
					(!accessInfo.Print && Device.DisplaySetting == DisplaySettings.OnlyScan) ||
					(!accessInfo.Scan && Device.DisplaySetting == DisplaySettings.OnlyPrint))
				{
					return InsufficientRights;
				}

				if (!accessInfo.Print)
				{
					return Scan;
				}

				if (!accessInfo.Scan)
				{
					return Print;
				}

				switch (Device.DisplaySetting)
				{
					case DisplaySettings.DefaultPrint:
					case DisplaySettings.OnlyPrint:
						return Print;
					case DisplaySettings.DefaultScan:
					case DisplaySettings.OnlyScan:
						return Scan;
					case DisplaySettings.Intelligent:
						var printJobs = LoggedUser != null ? JobRepository.Get(StaticHolder.Configuration.Print.UseSharedSpooler, LoggedUser, JobState.Processing).Count() : 0;
						if (printJobs <= 0)
						{
							return Scan;
						}

						return Print;
					default:
						return Scan;
				}
			}

			if (Device.License == MfpLicense.Capture || operation == Scan)
			{
				if (accessInfo.Scan)
				{
					return Scan;
				}
			}

			if (Device.License == MfpLicense.Print || operation == Print)
			{
				if (accessInfo.Print)
				{
					return Print;
				}
			}

			return InsufficientRights;
		}

		protected string CreateParameterFile(ICollection<Parameter> parameters)
		{
			var file = string.Empty;
			if (parameters.Count > 0)
			{
				var meta = parameters.ToDictionary(par => par.Key, par => par.Value);
				var tempPath = Path.Combine(Path.GetTempPath(), @"zenmebex\sessions");
				var tempFile = FileUtils.CreateRandomFile(tempPath, "json");
				var generator = new JsonMetadataGenerator();
				var path = generator.Generate(tempFile, meta, null);
				file = Path.GetFileName(path);
			}
			return file;
		}
	}
}
