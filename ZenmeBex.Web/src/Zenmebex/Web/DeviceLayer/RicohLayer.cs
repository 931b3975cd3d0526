/*
 * Configures a device's on-device authentication through HTTP(S) calls to its REST endpoint.
 * Install posts settings derived from the Device, Status reads them back and compares each one,
 * and RemoteLogin asks the device to start a remote login. The REST client is built once in the
 * constructor from the device IP and uses https only when PreferSsl is set. Uninstall and
 * RemoteLogout return false without contacting the device.
 */
using System;
using Newtonsoft.Json.Linq;
using NLog;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Web.Helpers;
using RestSharp;
using System.Net;

namespace ZenmeBex.Web.DeviceLayer
{

    /// <summary>
    /// Represents Ricoh Smart Operation Panel with implemented application. This layer helps to
    /// install ZenmeBex on the device remotely.
    /// </summary>
    public class RicohLayer : IDeviceLayer
    {
        private Device _device;
        private UnsecureRestClient _client;

        public event DeviceLayer.UpdateHandler Update;

        private NLog.Logger _log = NLog.LogManager.GetCurrentClassLogger();

        public RicohLayer(Device device)
        {
            _device = device;

            _client =
                new UnsecureRestClient(
                    String.Format("http{0}://{1}", _device.PreferSsl ? "s" : string.Empty, _device.Ip));
        }
        /// <summary>Registration of OD session with given device configuration.</summary>
        public bool Install(global::i18n.I18NSession session)
        {
            // Update is raised before any request is sent, so subscribers run before the device
            // has been configured.
            Update();

            var request = new RestRequest("/rws/sop/odauthinfo/", Method.POST);

            // Status compares the url it reads back against this same SSL binding URL, so both
            // places must compute it the same way.
            request.AddParameter("url", IISHelper.GetSslBinding(_device.Ip).ToUrl(true));
            request.AddParameter("authentication", (int)_device.AuthenticationMethod);
            request.AddParameter("assignment", (int)_device.CardAssignmentMethod);
            // Print-all is sent as true only when printing is also allowed, and Status checks the
            // same combined condition.
            request.AddParameter("printall", _device.AllowPrint() && _device.PrintAll);
            request.AddParameter("landing", (int)_device.LandingPage());
            request.AddParameter("serverContext", _device.Ip);

            // Only HTTP 200 counts as success, and the response body is not read.
            return _client.Execute(request).StatusCode == HttpStatusCode.OK;
        }

        public bool RemoteLogin(AuthenticationHandshake session)
        {
            var request = new RestRequest("/rws/sop/odauthremote/", Method.GET);

            var response = _client.Execute(request);

            // Success requires both a 200 status and a body that is exactly "ok".
            return response.StatusCode == HttpStatusCode.OK && response.Content == "ok";
        }

        public bool RemoteLogout(AuthenticationHandshake session)
        {
            return false;
        }

        public bool Status()
        {
            var isOkay = false;
            var url = IISHelper.GetSslBinding(_device.Ip).ToUrl(true);

            var request = new RestRequest("/rws/sop/odauthinfo/", Method.GET);
            var response = _client.Execute(request);

            // Any non-200 response leaves the result false, while a 200 body is parsed as JSON and
            // every setting must match.
            if (response.StatusCode == HttpStatusCode.OK)
            {
                isOkay = true;

                var json = JObject.Parse(response.Content);

                var authenticationProperty = json["authentication"];
                isOkay &= authenticationProperty.Value<int>() == (int)_device.AuthenticationMethod;

                var assignmentProperty = json["assignment"];
                isOkay &= assignmentProperty.Value<int>() == (int)_device.CardAssignmentMethod;

                var printallProperty = json["printall"];
                isOkay &= printallProperty.Value<bool>() == (_device.AllowPrint() && _device.PrintAll);

                var landingProperty = json["landing"];
                isOkay &= landingProperty.Value<int>() == (int)_device.LandingPage();

                var contextProperty = json["serverContext"];
                // An empty serverContext passes, and a non-empty one must equal the device IP.
                isOkay &= (string.IsNullOrEmpty(contextProperty.Value<string>())) || contextProperty.Value<string>() == _device.Ip;

                var urlProperty = json["url"];
                // Unlike serverContext, the url must be non-empty and match the expected binding
                // URL exactly.
                isOkay &= !string.IsNullOrEmpty(urlProperty.Value<string>()) && urlProperty.Value<string>() == url;
            }

            return isOkay;
        }

        public bool Uninstall()
        {
            return false;
        }
    }
}
