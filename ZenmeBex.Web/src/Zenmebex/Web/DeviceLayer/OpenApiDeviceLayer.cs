/*
 * Abstract base for device layers that drive a device through an Installer created at
 * construction, with subclasses supplying only the solution key. The constructor resolves the
 * server address for the device IP and passes the configuration, device, key and icons path to the
 * Installer. Install, uninstall, status and cache switching all delegate to that Installer.
 * Install connects the Installer's Translate callback to the given localizing session before
 * running, then raises Update. Remote login and logout return false.
 */
using ZenmeBex.Contracts.Entities;
using ZenmeBex.KonicaMinolta.Base;
using ZenmeBex.KonicaMinolta.Setup;
using ZenmeBex.Web.Helpers;

using i18n;
using NLog;

namespace ZenmeBex.Web.DeviceLayer
{
    public abstract class OpenApiDeviceLayer : IDeviceLayer
    {
        private readonly Logger _log = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Port and Ssl are fixed here, while Ip is set in the constructor before the Installer is
        /// created.
        /// </summary>
        private readonly KmConfiguration _config = new KmConfiguration
        {
            Port = 14267,
            Ssl = true
        };

        protected OpenApiDeviceLayer(Device device, string iconsPath)
        {
            Device = device;
            // This must run before the Installer is constructed below, because the Installer
            // receives this configuration with the resolved server address.
            _config.Ip = IISHelper.GetBinding(Device.Ip).Server;
            _log.Trace("Starting KM installer on device {0} ({1}, {2}) binded to {3}:{4}", device.Name, device.Id,
                device.Ip, _config.Ip, _config.Port);
            // SolutionKey is an abstract call made from the base constructor, so a subclass
            // implementation runs before the subclass constructor body and must not rely on
            // subclass fields.
            Installer = new Installer(_config, device, SolutionKey(), iconsPath);
        }

        /// <summary>Install device and OpenApi authentication with given display language.</summary>
        public bool Install(I18NSession localizingSession)
        {
            // Each translation request becomes a lookup of the key in the single language passed
            // in.
            Installer.Translate +=
                (key, lang) => localizingSession.GetText(new[] {lang}, key);
            var result = Installer.Install();
            // Update is raised after the Installer finishes, whether or not installation
            // succeeded.
            Update();
            return result;
        }

        /// <summary>Uninstall device using KM OpenApi.</summary>
        public bool Uninstall()
        {
            return Installer.Uninstall();
        }

        public bool Status()
        {
            return Installer.Status();
        }

        public bool RemoteLogin(AuthenticationHandshake session)
        {
            return false;
        }

        public bool RemoteLogout(AuthenticationHandshake session)
        {
            return false;
        }

        public bool SwitchCache(bool enable)
        {
            return Installer.InstallCachingCapability(enable);
        }

        public event UpdateHandler Update;

        protected abstract string SolutionKey();

        public Device Device { get; set; }
        public Installer Installer { get; set; }
    }
}
