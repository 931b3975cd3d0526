using System.IO;
using KONICAMINOLTA.OpenAPISDK.SequenceJobLibrary;
using NLog;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.KonicaMinolta.Base;

namespace ZenmeBex.KonicaMinolta.Setup
{
    /// <summary>
    /// Sets a device up for ZenmeBex through the OpenAPI: the print and scan applications, and the
    /// ZenmeBex authentication server unless the device authenticates its users itself.
    /// </summary>
    public class Installer
    {
        /// <summary>
        /// Gives the text of key in the language (the device's language).
        /// </summary>
        public delegate string TranslateHandler(string key, string language);

        private readonly Logger _log = LogManager.GetCurrentClassLogger();
        private readonly KmConfiguration _config;
        private readonly Device _device;
        private readonly string _key;
        private readonly string _iconsPath;

        /// <summary>
        /// Translates the applications' names for the panel; without it they are shown as they are.
        /// </summary>
        public event TranslateHandler Translate;

        public Installer(KmConfiguration config, Device device, string key, string iconsPath)
        {
            _config = config;
            _device = device;
            _key = key;
            _iconsPath = iconsPath;
        }

        public bool Install()
        {
            var manager = ControlManagerFactory.CreateManager(_device);
            return (_device.DeviceAuthentication || Done(manager.SetAuthenticationServer(Setting(null)), "authentication server"))
                   && Done(manager.RegisterApplication(Setting(AppInfo.PrintApplication)), AppInfo.PrintApplication.Id)
                   && Done(manager.RegisterApplication(Setting(AppInfo.ScanApplication)), AppInfo.ScanApplication.Id);
        }

        public bool Uninstall()
        {
            var manager = ControlManagerFactory.CreateManager(_device);
            return Done(manager.DeleteApplication(AppInfo.PrintApplication.Id), AppInfo.PrintApplication.Id)
                   && Done(manager.DeleteApplication(AppInfo.ScanApplication.Id), AppInfo.ScanApplication.Id)
                   && (_device.DeviceAuthentication || Done(manager.DeleteAuthenticationServer(), "authentication server"));
        }

        /// <summary>
        /// Whether the print application is registered on the device.
        /// </summary>
        public bool Status()
        {
            return Done(ControlManagerFactory.CreateManager(_device).GetApplication(AppInfo.PrintApplication.Id), AppInfo.PrintApplication.Id);
        }

        /// <summary>
        /// Lets the device log users in from its cache while the server is away, or stops it.
        /// </summary>
        public bool InstallCachingCapability(bool enable)
        {
            return Done(ControlManagerFactory.CreateManager(_device).SetAuthenticationCache(enable), "authentication cache");
        }

        /// <summary>
        /// The application, or with none the authentication server, as served by this server.
        /// </summary>
        private ApplicationSetting Setting(AppInfo application)
        {
            return new ApplicationSetting
            {
                Name = application?.Id,
                DisplayName = application == null ? null : T(application.Name),
                IconFilePath = application == null ? null : Path.Combine(_iconsPath, application.Icon),
                ServerAddress = _config.Ip,
                ServerPort = _config.Port,
                Ssl = _config.Ssl,
                SolutionKey = _key
            };
        }

        private string T(string key)
        {
            return Translate != null ? Translate(key, _device.Language) : key;
        }

        private bool Done(ControlResult result, string what)
        {
            if (!result.Result)
            {
                _log.Error("{0} on {1} ({2}): {3}", what, _device.Name, _device.Ip, result.ErrorMessage);
            }
            return result.Result;
        }
    }
}
