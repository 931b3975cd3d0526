/*
 * Web API endpoints used by devices through Resteasy routes. Most actions pass the key query value
 * through LoadAndDecryptSettings and answer in XML via responseWithXml. The authentication actions
 * look up the calling device by its request IP and hand the settings, the customer DAO and the
 * device to ZenmebexCrypt, which does the authentication and builds the status result.
 * EncryptPassword reads the raw request body instead, and FetchJobTransfers returns pending
 * transfers for the caller's address.
 */
using System.Net.Http.Headers;
using System.Web.Http;
using ZenmeBex.Dao.Interfaces;
using ZenmeBex.Web.App_Start;
using ZenmeBex.Dao.DataRepository;
using ZenmeBex.Rules;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Web.Models.Resteasy;
using System.Net.Http;
using System.Net;
using ZenmeBex.Web.Models;
using System.Text;
using NLog;
using ZenmeBex.Web.Areas.Settings.Models;
using ZenmeBex.Web.Helpers.Resteasy.OXPe.Model;
using OXPd.Common;
using ZenmeBex.Dao.Model;
using ZenmeBex.Contracts.Common;
using ZenmeBex.Contracts.Enums;
using System.Net.Http.Formatting;
using OXPd;
using VM = ZenmeBex.Contracts.ViewModel;

namespace ZenmeBex.Web.Helpers.Resteasy {
    public partial class ModuleController : ApiController {
        [ActionName("GetEncrypt")]
        [HttpPost]
        public HttpResponseMessage GetEncrypt(string key) {
            // Whatever LoadAndDecryptSettings returns for the key is sent back as UTF-8
            // text/plain.
            string unencrypted = this.LoadAndDecryptSettings(key);

            var result = new HttpResponseMessage(HttpStatusCode.OK);
            result.Content = new StringContent(unencrypted, Encoding.UTF8, "text/plain");
            return result;
        }

        [ActionName("postAccount")]
        [HttpPost]
        [HttpGet]
        public HttpResponseMessage PostAccount(string key) {
            string unencrypted = this.LoadAndDecryptSettings(key);
            // PostAccount and GetAccount behave the same way: both run the key through
            // LoadAndDecryptSettings and return the XML from WebDavEssentials.GetAuthXml.
            return responseWithXml(WebDavEssentials.GetAuthXml());
        }

        [ActionName("getAccount")]
        [HttpPost]
        [HttpGet]
        public HttpResponseMessage GetAccount(string key) {
            string unencrypted = this.LoadAndDecryptSettings(key);
            return responseWithXml(WebDavEssentials.GetAuthXml());
        }

        /// <summary>
        /// Encrypts a given string and returns it.
        ///
        /// http://mfpservername/ZenmeBex/Api/Resteasy/EncryptPassword?key=%3Coptidoc%3E%3Cinitvalue%3EawefSFFh%3C%2Finitvalue%3E%3Cpin%3E1234%3C%2Fpin%3E%3C%2Foptidoc%3E
        /// </summary>
        /// <param name="key"></param>
        /// <returns>encrypted string</returns>
        [ActionName("EncryptPassword")]
        [HttpGet]
        [HttpPost]
        public HttpResponseMessage EncryptPassword(string key) {
            // The phrase comes from the raw request body, not from the key parameter, and
            // ZenmebexCrypt is built without a DAO because only CryptedPhrase is needed.
            string unencrypted = this.CurrentRequestAsString();
            ZenmebexCrypt om = new ZenmebexCrypt(unencrypted, null);
            var result = new HttpResponseMessage(HttpStatusCode.OK);
            result.Content = new StringContent(om.CryptedPhrase);
            return result;
        }

        /// <summary>
        /// Authenticates in the device and creates the CustomerSession
        /// </summary>
        [ActionName("AuthenticateDevice")]
        [HttpGet]
        public HttpResponseMessage AuthenticateDevice(string key) {
            string unencrypted = this.LoadAndDecryptSettings(key);

            // The device is resolved from the caller's IP, so the request must come from the
            // device itself for the lookup to find it.
            var device = ZenmeBexWebDependencyResolver.Get<IDevice>().GetDeviceByIp(CurrentIp());
            var dao = ZenmeBexWebDependencyResolver.Get<ICustomer>();
            var om = new ZenmebexCrypt(unencrypted, dao, device);
            var flow = ZenmeBexWebDependencyResolver.Get<IConversion>();

            // Authentication takes the device's vendor type, and only the copy, fax and scan
            // permissions and the user name are returned to the device.
            var customerSession = om.Authenticate(device.VendorType);
            VM.CustomerAuthenticationResult response = new VM.CustomerAuthenticationResult {
                AllowCopy = customerSession.Copy,
                AllowFax = customerSession.Fax,
                AllowScan = customerSession.Scan,
                UserName = customerSession.UserName,
            };

            // The view model is serialized to an XML document and its OuterXml is sent through
            // responseWithXml.
            return responseWithXml(response.ToXmlDocument().OuterXml);
        }

        /// <summary>
        /// Gets Authentication status
        /// </summary>
        [ActionName("GetAuthenticationStatus")]
        [HttpGet]
        public HttpResponseMessage GetAuthenticationStatus(string key) {
            string unencrypted = this.LoadAndDecryptSettings(key);

            var device = ZenmeBexWebDependencyResolver.Get<IDevice>().GetDeviceByIp(CurrentIp());
            var dao = ZenmeBexWebDependencyResolver.Get<ICustomer>();
            var om = new ZenmebexCrypt(unencrypted, dao, device);

            // Same device lookup and ZenmebexCrypt setup as AuthenticateDevice, but this only
            // reads the status for the vendor type.
            var authenthicationResult = om.GetAuthenticationStatus(device.VendorType);

            return responseWithXml(authenthicationResult.ToXmlDocument().OuterXml);
        }

        [ActionName("FetchJobTransfers")]
        [HttpGet]
        public HttpResponseMessage FetchJobTransfers() {
            var audit = ZenmeBexWebDependencyResolver.Get<IAudit>();
            var response = new HttpResponseMessage(HttpStatusCode.OK);
            // The caller IP is passed through IsWellFormedIpOrNull and ReverseDnsOrIpString, and
            // that result is the key for the incoming transfers lookup.
            var delegateDeviceIp = this.CurrentIp().IsWellFormedIpOrNull().ReverseDnsOrIpString();
            response = new HttpResponseMessage(HttpStatusCode.OK);
            // The audit string is converted through MessageEncoding.ToString and returned as UTF-8
            // plain text.
            response.Content = new StringContent(MessageEncoding.ToString(audit.GetIncommingTransfersAsString(delegateDeviceIp)), Encoding.UTF8, "text/plain");
            return response;
        }
    }

    internal partial class WebAccess {
    }
}
