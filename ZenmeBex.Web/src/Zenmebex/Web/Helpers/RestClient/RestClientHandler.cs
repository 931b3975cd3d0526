/*
 * Talks to a device's REST interface. Login posts a token request naming this server's listener
 * address and reads the authentication token from the JSON reply. CheckConnectivity turns one
 * login into a yes/no answer, and SettingMethod wraps a single request between a login and a
 * logout.
 */
using i18n;
using Newtonsoft.Json;
using NLog;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Web.Areas.Mfp.Models;
using ZenmeBex.Web.Areas.Settings.Models;
using ZenmeBex.Web.Helpers.XeroxOCS;
using ZenmeBex.Web.Models;
using ZenmeBex.Web.Properties;
using RestSharp;
using RestSharp.Extensions;
using System;
using System.Net.NetworkInformation;

namespace ZenmeBex.Web.Helpers.RestClient {
    public partial class RestClientHandler {
        public static string XMLHeader = @"";

        /// <summary>
        /// Establishes a connection to the device and logs into the device
        /// </summary>
        /// <param name="userName">User name</param>
        /// <param name="accessCode">Access Code</param>
        /// <param name="message">Message</param>
        /// <returns>A tuple (string, ZenmeBex.Web.Areas.Mfp.Models.HttpResult) being string the authentication token used for the authentication and the HttpResult the http request status</returns>
        public (string, HttpResult) Login(string userName, string accessCode, out string message) {
            // The message out parameter is set to empty and stays empty.
            message = string.Empty;
            var authToken = string.Empty;
            var httpResult = new HttpResult();
            var localDevice = new Device(this.Device) {
                Ip = $"{Device.ExportServer.ListenerIfIpV4 ?? localIp}:{Device.ExportServer.HttpServerPort ?? 28080}",
            };

            var parameters = new {
                msg_type = APP_Constants.TokenRequestHttpReq,
                customer_name = localDevice.Ip,
                device_ip_addr = localDevice.Ip,
            };

            var request = new RestRequest($"property/StubHttpLogin", Method.POST);

            request.AddParameter("device_ip_addr", localDevice.Ip);
            request.AddParameter("customer_name", parameters.customer_name);
            request.AddParameter("msg_type", parameters.msg_type);

            httpResult = Post(request);

            // The token is read dynamically from authentication_token. With an empty body it stays
            // empty, and a JSON body without that property yields null.
            if (httpResult.Content != null && httpResult.Content.Length > 0) {
                var dynObj = JsonConvert.DeserializeObject(httpResult.Content);
                authToken = ((dynamic)dynObj).authentication_token;
            }

            return (authToken, httpResult);
        }

        /// <summary>
        /// Checks connectivity with the device and login
        /// </summary>
        /// <param name="userName">User name</param>
        /// <param name="accessCode">Access Code</param>
        /// <param name="message">Message</param>
        /// <returns>Boolean</returns>
        public bool CheckConnectivity(string userName, string accessCode, out string message) {

            var (authToken, httpResult) = Login(userName, accessCode, out message);

            var uuidPath = AppDomain.CurrentDomain.BaseDirectory + Device.Hostname + "_" + Device.Ip;

            // A missing response, an error status, an exception or an empty body gives false;
            // otherwise the result is the response's IsSuccessful flag.
            var response = httpResult.Response;
            if (response == null)
                return false;
            if (response.ResponseStatus == ResponseStatus.Error)
                return false;
            if (response.ErrorException != null)
                return false;
            if (response.Content.Length == 0)
                return false;
            if (response.IsSuccessful)
                return true;

            return false;
        }

        public (HttpResult, HttpResult) SettingMethod(RestRequest request) {
            // The login token is added to the request as authentication_token, the request is
            // posted, and the same token is logged out; the tuple holds the login result first and
            // the request result second.
            var (authToken, httpResult) = Login("", "");

            request = request.AddParameter("authentication_token", authToken);

            var HttpResult = Post(request);

            Logout(authToken);

            return (httpResult, HttpResult);
        }
    }
}
