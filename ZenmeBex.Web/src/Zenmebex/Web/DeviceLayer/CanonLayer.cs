/*
 * Sets up and checks a device through its built-in web servers: HTTPS on port 8443 carries the
 * authentication settings, and an HTTP admin login on port 8000 leads to the terminal start-page
 * form. Install writes both settings. Status reads them back. Both use the same two Verify
 * methods, which search the returned page text for the values this server would write, taken from
 * the local SSL binding and the Device record. Each call builds new REST clients, so no session
 * carries over between calls.
 */
using System;
using System.Net;
using ZenmeBex.Contracts.Entities;
using NLog;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Enums;
using RestSharp;
using i18n;
using ZenmeBex.Web.Helpers;

namespace ZenmeBex.Web.DeviceLayer
{
    // ReSharper disable once InconsistentNaming
    internal class CanonLayer : IDeviceLayer
    {
        /// <summary>
        /// Device record whose Ip, credentials and settings feed every request built here and every
        /// check made on the replies.
        /// </summary>
        readonly Device _device;

        static Logger _log = LogManager.GetCurrentClassLogger();

        public CanonLayer(Device device)
        {
            _device = device;
        }

        public event UpdateHandler Update;

        /// <summary>
        /// Returns true only when every checked step passes. With device authentication off, the
        /// first step counts as passed, and a 404 on the terminal form leaves the result unchanged.
        /// </summary>
        public bool Install(I18NSession session)
        {

            bool result = false;
            // The SSL binding found for the device IP gives the server and port sent to the
            // device, and the base of the terminal start URL.
            var binding = IISHelper.GetSslBinding(_device.Ip);
            var https = new UnsecureRestClient($"https://{_device.Ip}:8443");
            https.CookieContainer = new System.Net.CookieContainer();

            if (_device.DeviceAuthentication)
            {
                var request = CreateAuthConfigRequest();
                request.AddParameter("server_host", binding.Server);
                request.AddParameter("server_port", binding.Port);
                request.AddParameter("server_context", this._device.Ip);
                request.AddParameter("auth_mode", (int)_device.AuthenticationMethod);
                request.AddParameter("auth_card_assignment", (int)_device.CardAssignmentMethod);
                // True only when the device allows printing and PrintAll is set; VerifyAuthConfig
                // later searches for this same value rendered as True or False.
                request.AddParameter("auth_print_all", _device.AllowPrint() && _device.PrintAll);

                var response = https.Execute(request);
                result = VerifyAuthConfig(response);
                _log.Info($"Canon authentication installation result: {result}");
            }
            else
            {
                result = true;
            }

            // login to admin via http!
            var http = new UnsecureRestClient($"http://{_device.Ip}:8000");
            // The cookie container keeps cookies set by the login below, so they are sent with the
            // form POST that follows on the same client.
            http.CookieContainer = new CookieContainer();

            var res = http.Execute(CreateTerminalLoginRequest());
            var req = new RestRequest("/fcde9e18-0174-1000-ab12-00e000c4ae6f/", Method.POST);
            // The form POST must carry the challenge value scraped from the page returned by the
            // login.
            req.AddParameter("challenge", this.ParseChallenge(res.Content));
            req.AddParameter("firstLine", "ZenmeBex");
            req.AddParameter("secondLine", "Terminal");
            req.AddParameter("topPageUrl", $"{binding.ToUrl(true)}/{(_device.TerminalLayout == TerminalLayout.MFP ?  "mfp" : "terminal")}/?ip={_device.Ip}");

            var response2 = http.Execute(req);
            if (response2.StatusCode == System.Net.HttpStatusCode.NotFound) // probably a brand new Gen2
            {
                _log.Warn("Access to ZenmeBex Terminal is not found.. probably Gen2 device.. manual intervention will be necessary.");
            }
            else
            {
                // &= keeps a failed authentication step failing even when the terminal page
                // verifies.
                result &= VerifyTerminalConfig(response2);
            }
            return result;
        }

        private IRestRequest CreateTerminalLoginRequest()
        {
            var request = new RestRequest("/login", Method.POST);
            request.AddParameter("uri", "/fcde9e18-0174-1000-ab12-00e000c4ae6f/");
            request.AddParameter("userID", _device.DeviceLogin);
            request.AddParameter("password", _device.DevicePassword);
            return request;
        }

        /// <summary>
        /// Takes 100 characters starting 10 past "challenge", then skips the 7 characters of
        /// value=" and keeps the text up to the next quote. Example: challenge" value="ab12"&gt;…
        /// yields ab12. At least 100 characters must follow that start point.
        /// </summary>
        string ParseChallenge(string html)
        {
            var position = html.IndexOf("challenge");
            var substr = html.Substring(position + 10, 100);
            position = substr.IndexOf("value=");
            substr = substr.Substring(position + 7);
            substr = substr.Substring(0, substr.IndexOf("\""));
            return substr;
        }

        /// <summary>
        /// Sends the unlock request with the stored credentials without waiting for it, and returns
        /// true whatever the device answers.
        /// </summary>
        public bool RemoteLogin(AuthenticationHandshake session)
        {
            var https = new UnsecureRestClient($"https://{_device.Ip}:8443");
            var request = new RestRequest("ZenmeBexUnlock", Method.GET);
            request.AddParameter("userID", this._device.DeviceLogin);
            request.AddParameter("password", this._device.DevicePassword);
            https.ExecuteAsync(request, null);
            return true;
        }

        public bool RemoteLogout(AuthenticationHandshake session)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Runs the same two checks as Install, but sends only credentials, so the device settings
        /// are read and not written.
        /// </summary>
        public bool Status()
        {
            var https = new UnsecureRestClient($"https://{_device.Ip}:8443");
            // With authentication off, no request is sent and that part counts as passed.
            var response = _device.DeviceAuthentication ? https.Execute(this.CreateAuthConfigRequest()) : null;

            var result = !_device.DeviceAuthentication || VerifyAuthConfig(response);

            var http = new UnsecureRestClient($"http://{_device.Ip}:8000") { CookieContainer = new CookieContainer() };

            var resLogin = http.Execute(this.CreateTerminalLoginRequest());

            // The login response is verified as the terminal page only when its URI contains the
            // terminal path; otherwise the result stays as it is.
            if (resLogin.ResponseUri.AbsoluteUri.Contains("fcde9e18-0174-1000-ab12-00e000c4ae6f"))
            {
                result &= VerifyTerminalConfig(resLogin);
            }
            else
            {
                _log.Warn("ZenmeBex Terminal is not found.. probably Gen2 device...");
            }
            return result;
        }

        /// <summary>
        /// Install reuses this GET and adds the setting parameters to it, so the same endpoint both
        /// reads and writes. A null login or password falls back to fixed defaults.
        /// </summary>
        IRestRequest CreateAuthConfigRequest()
        {
            var request = new RestRequest("/ZenmeBexConfig", Method.GET);
            request.AddParameter("userID", this._device.DeviceLogin ?? "Administrator");
            request.AddParameter("password", this._device.DevicePassword ?? "7654321");

            return request;
        }

        bool VerifyAuthConfig(IRestResponse response)
        {
            if (response.StatusCode != HttpStatusCode.OK)
            {
                return false;
            }

            var binding = IISHelper.GetSslBinding(this._device.Ip);

            var content = response.Content;
            int idxServer = content.IndexOf(binding.Server);
            int idxPort = content.IndexOf(binding.Port, Math.Max(idxServer, 0));
            int idxContext = content.IndexOf(this._device.Ip, Math.Max(idxPort, 0));
            int idxAuthMethod = content.IndexOf(((int)this._device.AuthenticationMethod).ToString(), Math.Max(idxContext, 0));
            int idxCardMethod = content.IndexOf(((int)this._device.CardAssignmentMethod).ToString(), Math.Max(idxAuthMethod, 0));
            int idxPrintAll = content.IndexOf((this._device.AllowPrint() && this._device.PrintAll).ToString(), Math.Max(idxCardMethod, 0));

            return idxServer > 0 && idxPort > 0 && idxContext > 0 && idxAuthMethod > 0 && idxCardMethod > 0 && idxPrintAll > 0;
        }

        /// <summary>
        /// Rebuilds the URL Install sent as topPageUrl and passes only when the page contains it
        /// past its first character.
        /// </summary>
        bool VerifyTerminalConfig(IRestResponse response)
        {
            if (response.StatusCode != HttpStatusCode.OK)
            {
                return false;
            }


            var binding = IISHelper.GetSslBinding(this._device.Ip);
            var url = $"{binding.ToUrl(true)}/{(_device.TerminalLayout == TerminalLayout.MFP ? "mfp" : "terminal")}/?ip={this._device.Ip}";

            var content = response.Content;
            int idxUrl = content.IndexOf(url);

            return idxUrl > 0;
        }

        public bool Uninstall()
        {
            return false;
        }
    }
}
