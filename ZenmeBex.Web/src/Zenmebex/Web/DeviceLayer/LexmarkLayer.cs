/*
 * Chooses one of two Lexmark device implementations and forwards install, status, uninstall and
 * remote login to it. The terminal package comes from the subdirectories of path/lexmark. The
 * newer implementation is used only when a device password is set and the device answers its HTTPS
 * web-service session endpoint with 200.
 */
using i18n;
using System.IO;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Web.Lexmark;
using NLog;
using RestSharp;
using ZenmeBex.Web.Helpers;
using System.Net;

namespace ZenmeBex.Web.DeviceLayer
{
    public class LexmarkLayer : IDeviceLayer
    {
        protected static Logger Log = LogManager.GetCurrentClassLogger();

        private LexmarkDevice _device;

        public LexmarkLayer(Device device, string path)
        {
            var terminal = FindLexmarkTerminal(path);

            // The password check runs first, so the HTTPS probe is skipped when no password is
            // set.
            _device = string.IsNullOrEmpty(device.DevicePassword) || !SupportsApi(device)
                ? new OldLexmarkDevice(device, terminal) as LexmarkDevice
                : new NewLexmarkDevice(device, terminal);
        }

        private LexmarkTerminal FindLexmarkTerminal(string path)
        {
            var dir = Path.Combine(path, "lexmark");

            LexmarkTerminal terminal = null;
            // Directories that LexmarkTerminal.Parse rejects are skipped. Among the rest, the one
            // whose Version compares lowest is kept, and the result is null when none parse.
            // EnumerateDirectories throws if the lexmark directory is missing.
            foreach (var d in Directory.EnumerateDirectories(dir))
            {
                var t = LexmarkTerminal.Parse(d);
                if (t != null)
                {
                    if (terminal == null || t.Version.CompareTo(terminal.Version) < 0)
                        terminal = t;
                }
            }

            return terminal;
        }

        private bool SupportsApi(Device device)
        {
            var client = new UnsecureRestClient($"https://{device.Ip}");
            var req = new RestRequest("/webservices/auth/session", Method.GET);
            return client.Execute(req).StatusCode == HttpStatusCode.OK;
        }

        #region implemented abstract members of DeviceLayer

        public event UpdateHandler Update;

        /// <summary>
        /// Update is raised before any work. The terminal is installed only when
        /// IsZenmeBexInstalled is false, and it is configured only when that step succeeded or was
        /// skipped.
        /// </summary>
        public bool Install(I18NSession session)
        {
            bool ok = true;
            Update?.Invoke();
            if (!_device.IsZenmeBexInstalled())
            {
                ok = _device.InstallTerminal();
            }

            if (ok)
            {
                ok = _device.ConfigureTerminal();
            }

            return ok;
        }

        public bool RemoteLogin(AuthenticationHandshake session)
        {
            return _device.RemoteLogin(session);
        }

        public bool RemoteLogout(AuthenticationHandshake session)
        {
            // Remote logout is not forwarded and always reports false.
            return false;
        }

        public bool Status()
        {
            return _device.Status();
        }

        public bool Uninstall()
        {
            return _device.UninstallTerminal();
        }

        #endregion
    }
}
