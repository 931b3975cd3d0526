/*
 * Registers this web application's services on an HP OXPd device and removes them again. The
 * constructor adds the device to the certificate trust list, enables TLS 1.1 and 1.2 for the whole
 * process, picks an enterprise or professional model from the vendor and loads the device's
 * discovery tree. Every later proxy is created from that tree, the IP and DevicePassword. Install
 * hooks Translate to the I18N session before any record is built, because each builder translates
 * names for every language. Depending on the Device flags, Install then registers certificates,
 * authentication, authorization, statistics and a top-level button. Status and Uninstall find or
 * remove the same records by their fixed GUIDs, and RemoteLogin and RemoteLogout reserve and
 * release authentication contexts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using ZenmeBex.Contracts.Entities;
using i18n;
using OXPd.Helpers;
using OXPd.Domain.ServiceDiscovery;
using OXPd.Common;
using OXPd.Service.Accessories;
using ZenmeBex.Web.hp;
using NLog;
using ZenmeBex.Web.Helpers;
using System.IO;

namespace ZenmeBex.Web.DeviceLayer
{
    public class HewlettPackardLayer : IDeviceLayer
    {
        public Device Device { get; set; }
        public event UpdateHandler Update;

        /// <summary>
        /// Fixed record ids. Install registers records under them, and Status, Uninstall and
        /// RemoteLogin look records up by them, so changing one leaves records already registered
        /// under the old value unmatched.
        /// </summary>
        private const string AuthenticationGuid = "16061983-868c-4034-9bca-9d9df2a92ee1";
        private const string AuthorizationGuid = "16061983-868c-4034-9bca-9d9df2a92ee2";

        public const string ZenmeBexGuid = "16061983-868c-4034-9bca-9d9df2a92ee3";
        private const string StatisticsGuid = "16061983-868c-4034-9bca-9d9df2a92ee4";
        /// <summary>
        /// Ascending sizes for which start_{size}.png icons are read. LoadIconSize relies on
        /// First() being the smallest entry.
        /// </summary>
        private static int[] IconSizes = { 32, 48, 60, 96, 128 };

        private HpModel _model;
        private OXPdDiscoveryTree _discoveryTree;
        private string _contentPath;
        private Logger _log = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Shared by every instance in the process. IPs added by TrustDevice are never removed here
        /// and are compared case-insensitively. Reads and writes lock on the set itself because
        /// certificate callbacks may run on other threads.
        /// </summary>
        private static readonly HashSet<string> DeviceHosts = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Set by Install from the I18N session. The record builders call it with a language code
        /// and an English key, and they skip a language when it returns null or empty.
        /// </summary>
        public TranslateHandler Translate { get; set; }
        
        public HewlettPackardLayer(Device device, string contentPath)
        {
            // ServicePointManager settings are process-wide, so these lines affect every HTTP
            // request in the application, not only this device's. With Expect100Continue off,
            // request bodies are sent without first waiting for a 100 response.
            TrustDevice(device.Ip);
            ServicePointManager.SecurityProtocol = ServicePointManager.SecurityProtocol | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
            ServicePointManager.Expect100Continue = false;

            // The model, HpEnterprise or HpProfessional chosen from device.Vendor, supplies the
            // agent and web application endpoints placed into every record.
            _model = RecognizeModel(device);
            Device = device;
            _contentPath = contentPath;
            _discoveryTree = DiscoveryTreeTranslator.GetOXPdDiscoveryTree(device.Ip);

        }
        /// <summary>
        /// The device's own certificate is accepted for requests to its address, also when it is self-signed.
        /// </summary>
        internal static void TrustDevice(string ip)
        {
            lock (DeviceHosts)
            {
                DeviceHosts.Add(ip);
            }
            // Removing the handler before adding it leaves a single subscription, however many
            // layers are constructed.
            ServicePointManager.ServerCertificateValidationCallback -= ValidateDeviceCertificate;
            ServicePointManager.ServerCertificateValidationCallback += ValidateDeviceCertificate;
        }

        private static bool ValidateDeviceCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
        {
            // Certificates that validate normally pass for any host. Only failed validations are
            // checked against the known device hosts, and only when the sender is an
            // HttpWebRequest; any other sender is refused.
            if (errors == SslPolicyErrors.None)
                return true;
            var request = sender as HttpWebRequest;
            if (request == null)
                return false;
            lock (DeviceHosts)
            {
                return DeviceHosts.Contains(request.RequestUri.Host);
            }
        }

        /// <summary>
        /// Compares the exact runtime type, so only HpEnterprise itself counts as enterprise.
        /// </summary>
        private bool IsEnterprise()
        {
            return _model.GetType() == typeof(HpEnterprise);
        }

        private HpModel RecognizeModel(Device device)
        {
            if (device.Vendor == Vendors.HewlettPackard)
            {
                return new HpEnterprise(device);
            }
            else if (device.Vendor == Vendors.HewlettPackardPro)
            {
                return new HpProfessional(device);
            }
            else
            {
                // Vendors other than the two HP ones yield no model.
                return null;
            }
        }

        #region implemented abstract members of DeviceLayer

        /// <summary>
        /// Translate is hooked first because every record builder calls it. Authentication is
        /// registered before authorization, whose defaultSignInMethod names the authentication
        /// agent's GUID. The top-level button is installed whatever the flags are. Each call adds
        /// another Translate handler, and a multicast delegate returns the result of the last one
        /// added. An exception from any proxy stops the remaining steps.
        /// </summary>
        public bool Install(I18NSession session)
        {
            Translate += (lang, key) =>
            {
                return session.GetText(new string[] { lang }, key);
            };

            if (Device.PreferSsl)
            {
                InstallCertificates();
            }
            if (Device.DeviceAuthentication)
            {
                InstallAuthentication();
                InstallAuthorization();
            }
            if (Device.UseAccounting)
            {
                InstallStatistics();
            }
            InstallZenmeBexApplication();
            Update();

            return true;
        }

        private void InstallCertificates()
        {
            // Certificates are taken from App_Data/Certificates under the content path's parent.
            // The pattern has no dot, so every file whose name ends in "cer" is imported. The
            // proxy is created only when at least one such file exists.
            var path = Path.Combine(_contentPath, "..", "App_Data", "Certificates");
            if (Directory.Exists(path))
            {
                var f = Directory.EnumerateFiles(path, "*cer");
                if (f.Any())
                {
                    var cmp = new CertificateManagementProxyFactory().CreateProxy(_discoveryTree, Device.Ip, DevicePassword);
                    foreach (var filename in f)
                    {
                        cmp.ImportCertificate(File.ReadAllBytes(filename));
                    }
                }
            }
        }

        /// <summary>
        /// Gives every proxy call an empty string instead of null when no password is set.
        /// </summary>
        public string DevicePassword { get { return Device.DevicePassword ?? String.Empty; } }

        private void InstallStatistics()
        {
            var sp = new StatisticsProxyFactory().CreateProxy(_discoveryTree, Device.Ip, DevicePassword);
            OXPd.Service.Statistics.StatisticsAgentRecord record = new OXPd.Service.Statistics.StatisticsAgentRecord();
            record.id = StatisticsGuid;
            record.name = "ZenmeBex Statistics";
            record.serverContextId = Device.Ip;

            List<LocalizedString> name = new List<LocalizedString>();
            List<LocalizedString> description = new List<LocalizedString>();

            // Each key is translated with the language's own code but stored under the culture
            // code from CultureInfoForLanguage. A language with no translation is dropped from
            // that list only, so the name and description arrays can differ in length.
            foreach (var lang in LanguageHelper.AvailableLanguages())
            {
                var code = lang.Code;
                var n = Translate(code, "ZenmeBex Statistics");
                var d = Translate(code, "Statistics");
                code = LanguageHelper.CultureInfoForLanguage(lang.Code);

                if (!string.IsNullOrEmpty(n))
                    name.Add(new OXPd.Common.LocalizedString() { code = code, value = n });
                if (!string.IsNullOrEmpty(d))
                    description.Add(new OXPd.Common.LocalizedString() { code = code, value = d });
            }
            record.localizedName = name.ToArray();
            record.localizedDescription = description.ToArray();

            record.statisticsAgent = _model.GetStatisticsAgent();
            // The retry interval of 300 is written onto the agent object the model returns.
            // Acknowledgment before delete is requested only on enterprise models.
            record.statisticsAgent.retryInterval = 300;
            record.ackRequiredForDelete = IsEnterprise();

            record.enablePrintedSheetDeliveredNotification = false;
            record.enableScannedSheetDeliveredNotification = false;
            sp.RegisterStatisticsAgent(record);
        }

        private void InstallAuthorization()
        {
            var auth = new AuthorizationProxyFactory().CreateProxy(_discoveryTree, Device.Ip, DevicePassword);

            // The whole configuration is built first and then sent in one SetConfiguration call.
            var config = BuildAuthorizationConfig();

            auth.SetConfiguration(config);
        }

        private OXPd.Service.Authorization.ProxyConfiguration BuildAuthorizationConfig()
        {
            var record = new OXPd.Service.Authorization.ProxyConfiguration();
            record.id = AuthorizationGuid;
            record.name = "ZenmeBex Authorization";

            List<LocalizedString> name = new List<LocalizedString>();
            List<LocalizedString> description = new List<LocalizedString>();

            foreach (var lang in LanguageHelper.AvailableLanguages())
            {
                var code = lang.Code;
                var n = Translate(code, "ZenmeBex Authorization");
                var d = Translate(code, "Authorization");
                code = LanguageHelper.CultureInfoForLanguage(lang.Code);

                if (!string.IsNullOrEmpty(n))
                    name.Add(new OXPd.Common.LocalizedString() { code = code, value = n });
                if (!string.IsNullOrEmpty(d))
                    description.Add(new OXPd.Common.LocalizedString() { code = code, value = d });
            }
            record.localizedName = name.ToArray();
            record.localizedDescription = description.ToArray();
            record.serverContextId = Device.Ip;

            record.enableSignInChoice = false;

            record.authorizationAgent = _model.GetAuthorizationAgent();
            // hpguest.txt in the application's App_Data supplies guest permissions, one array
            // entry per line. Without the file, guestPermissionSet is left unset.
            var filename = Path.Combine(Path.Combine(StaticHolder.HomeDirectory, "App_Data"), "hpguest.txt");
            if (File.Exists(filename))
            {
                record.guestPermissionSet = File.ReadAllLines(filename);
            }

            // Points the default sign-in at the authentication agent that InstallAuthentication
            // registers under AuthenticationGuid.
            record.defaultSignInMethod = AuthenticationGuid;
            record.enableChangeNotification = false;
            record.changeNotificationMaxRetries = 3;
            record.changeNotificationRetryInterval = 30;
            return record;
        }

        private void InstallAuthentication()
        {
            var au = new AuthenticationProxyFactory().CreateProxy(_discoveryTree, Device.Ip, DevicePassword);
            var record = BuildAuthenticationAgent();
            if (record != null)
            {
                au.RegisterAuthenticationAgent(record);
            }

            // Card readers are registered only when the device uses card authentication, and only
            // after the authentication agent.
            if (Device.HasCardAuthentication())
            {
                InstallCardService();
            }
        }

        private void InstallCardService()
        {
            var ap = new AccessoriesProxyFactory().CreateProxy(_discoveryTree, Device.Ip, DevicePassword);

            // Fetched once before the loop, so registrations made inside the loop are not seen by
            // later iterations.
            var accessories = ap.GetOwnedAccessoryRecords();

            foreach (var reader in HpCardReader.Readers)
            {
                // A reader already registered with matching vendor and product ids and a callback
                // pointing to this model's card agent is kept. The device is only asked to resend
                // its owned-accessory event for it.
                if (accessories.Any(e => e.vendorId == reader.VendorId
                        && e.productId == reader.ProductId
                        && e.callback.uri == _model.GetCardAgent().uri))
                {
                    ap.ResendOwnedAccessoryEvent(reader.VendorId, reader.ProductId, null);
                    continue;
                }
                // Any other registration for this reader, such as one with a different callback,
                // is removed before the new record is added.
                ap.UnregisterAccessory(reader.VendorId, reader.ProductId, null);
                var record = new OwnedAccessoryRecord();
                record.vendorId = reader.VendorId;
                record.productId = reader.ProductId;
                record.serverContextId = Device.Ip;
                record.callback = _model.GetCardAgent();
                ap.RegisterOwnedAccessory(record);
            }
        }

        private OXPd.Service.Authentication.AuthenticationAgentRecord BuildAuthenticationAgent()
        {
            var record = new OXPd.Service.Authentication.AuthenticationAgentRecord();
            record.id = AuthenticationGuid;
            record.name = "ZenmeBex Authentication";

            List<LocalizedString> name = new List<LocalizedString>();
            List<LocalizedString> description = new List<LocalizedString>();

            foreach (var lang in LanguageHelper.AvailableLanguages())
            {
                var code = lang.Code;
                var n = Translate(code, "ZenmeBex Authentication");
                var d = Translate(code, "Authentication");
                code = LanguageHelper.CultureInfoForLanguage(lang.Code);

                if (!string.IsNullOrEmpty(n))
                    name.Add(new OXPd.Common.LocalizedString() { code = code, value = n });
                if (!string.IsNullOrEmpty(d))
                    description.Add(new OXPd.Common.LocalizedString() { code = code, value = d });
            }
            record.localizedName = name.ToArray();
            record.localizedDescription = description.ToArray();
            record.serverContextId = Device.Ip;
            // Sign-out notifications are enabled with at most 3 retries at an interval of 30. The
            // login prompt and agent endpoints come from the model.
            record.enablePrePromptCheck = true;
            record.userPromptTarget = new BrowserTargetCommon();
            record.userPromptTarget.webApplication = _model.GetLoginPrompt();
            record.authenticationAgent = _model.GetAuthenticationAgent();
            record.enableSignoutNotification = true;
            record.signoutNotificationMaxRetries = 3;
            record.signoutNotificationRetryInterval = 30;

            return record;
        }

        private void InstallZenmeBexApplication()
        {
            var ProxyFactory = new UIConfigurationProxyFactory();
            var proxy = ProxyFactory.CreateProxy(_discoveryTree, Device.Ip, DevicePassword);

            // The icon size is resolved before the record is built because it picks the icon file.
            var iconSize = LoadIconSize(proxy);

            var record = new OXPd.Service.UIConfiguration.TopLevelButtonRecord();
            record.id = ZenmeBexGuid;

            List<OXPd.Common.LocalizedString> title = new List<OXPd.Common.LocalizedString>();
            List<OXPd.Common.LocalizedString> description = new List<OXPd.Common.LocalizedString>();

            foreach (var lang in LanguageHelper.AvailableLanguages())
            {
                var code = lang.Code;
                var t = Translate(code, "ZenmeBex");
                var d = Translate(code, "Print and scan application by ZenmeBex");
                code = LanguageHelper.CultureInfoForLanguage(lang.Code);

                if (!string.IsNullOrEmpty(t))
                    title.Add(new OXPd.Common.LocalizedString() { code = code, value = t });
                if (!string.IsNullOrEmpty(d))
                    description.Add(new OXPd.Common.LocalizedString() { code = code, value = d });
            }
            record.title = title.ToArray();
            record.description = description.ToArray();

            // Asks for the first button position, on the device's top-level screen.
            record.requestedPosition = 1;
            record.browserTarget = new OXPd.Service.UIConfiguration.BrowserTarget();
            // A login query format string is set only when the device does no authentication
            // itself and the link method is chosen.
            if (!Device.DeviceAuthentication && Device.AuthenticationMethod == AuthenticationMethods.Link)
                record.browserTarget.initialPostQueryFormatString = "login=$AUTHUSER_USERNAME$";
            
            record.browserTarget.webApplication = _model.GetZenmeBexApplication();
            // The size always comes from IconSizes, so for example start_60.png must exist in the
            // content path for each listed size. ReadAllBytes throws when the file is missing.
            record.icon = File.ReadAllBytes($@"{_contentPath}\start_{iconSize}.png");
            proxy.RegisterTopLevelButton(record);
        }

        private int LoadIconSize(IUIConfigurationProxy uiConfigurationProxy)
        {
            // 60 remains the result when both the UI attributes call and the UI profile call fail.
            var size = 60;
            try
            {
                var attributes = uiConfigurationProxy.GetUIAttributes();


                // The smaller of the two dimensions is used. A missing or non-numeric attribute
                // reads as 0, which the final step raises to 32.
                size = Math.Min(ReadValue(attributes, "buttonIconWidth"), ReadValue(attributes, "buttonIconHeight"));
            }
            catch (Exception)
            {
                _log.Warn("Cannot get icon size through UI attributes. Trying UI profile..");
                // E40I supports only profile
                try
                {
                    var profile = uiConfigurationProxy.GetUIProfile();
                    size = (int) Math.Min(profile.buttonIconHeight, profile.buttonIconWidth);
                }
                catch (Exception ex)
                {
                    _log.Warn("Cannot get icon size due to error: {0}. Using default {1}px", ex.Message, size);
                }
            }


            // Takes the largest listed size not above the reported size and never goes below the
            // smallest. For example 80 gives 60, 128 or more gives 128, and 20 or 0 gives 32.
            return IconSizes.Where(e => e <= Math.Max(size, IconSizes.First())).Max(e => e);
        }

        /// <summary>
        /// Looks up the first valueString with the given key. int.TryParse writes 0 to max when the
        /// key is absent (null string) or the value is not an integer, so both cases return 0.
        /// </summary>
        private int ReadValue(OXPd.Common.KeyValuePair[] attributes, string attribute)
        {
            var max = int.MaxValue;
            int.TryParse(attributes.FirstOrDefault(e => e.key == attribute)?.valueString, out max);
            return max;
        }

        /// <summary>
        /// Starts true and clears on any failed check. The top-level button is checked only on
        /// enterprise models, and a lookup error counts as missing. With device authentication,
        /// both the authorization configuration and the authentication agent must be present.
        /// Accessory records are only traced and do not affect the result. Errors from the
        /// authorization, authentication and accessory calls propagate.
        /// </summary>
        public bool Status()
        {
            bool status = true;

            if (IsEnterprise())
            {
                var ProxyFactory = new UIConfigurationProxyFactory();
                var proxy = ProxyFactory.CreateProxy(_discoveryTree, Device.Ip, DevicePassword);
                try
                {
                    status = proxy.GetTopLevelButtonRecord(ZenmeBexGuid) != null;
                }
                catch (Exception)
                {
                    status = false;
                }
            }

            if (Device.DeviceAuthentication)
            {
                var ProxyFactory = new AuthorizationProxyFactory();
                var proxy = ProxyFactory.CreateProxy(_discoveryTree, Device.Ip, DevicePassword);
                var result = proxy.GetConfiguration();
                status &= result != null;

                var aapf = new AuthenticationProxyFactory();
                var aap = aapf.CreateProxy(_discoveryTree, Device.Ip, DevicePassword);
                var raa = aap.GetAuthenticationAgentRecords();
                bool installed = raa.Any(e => e.id == AuthenticationGuid);
                status &= installed;

                var acf = new AccessoriesProxyFactory();
                var ac = acf.CreateProxy(_discoveryTree, Device.Ip, DevicePassword);

                var accessories = ac.GetOwnedAccessoryRecords();
                _log.Trace("Installed accessory records: {0}", accessories.Length);
                foreach (var a in accessories)
                {
                    _log.Trace("Accessory: {0} / {1}: {2}", a.vendorId, a.productId, a.callback.uri);
                }
            }
            return status;
        }

        /// <summary>
        /// Removes, in order, the button, the statistics agent, the authorization configuration (by
        /// setting it to null), the authentication agent and every owned accessory on the device,
        /// not only the card readers. This happens whatever the Device flags were at install time.
        /// A proxy exception skips the later steps; otherwise the result is true.
        /// </summary>
        public bool Uninstall()
        {
            var factory = new UIConfigurationProxyFactory();
            var proxy = factory.CreateProxy(_discoveryTree, Device.Ip, DevicePassword);
            proxy.UnregisterTopLevelButton(ZenmeBexGuid);

            var sp = new StatisticsProxyFactory().CreateProxy(_discoveryTree, Device.Ip, DevicePassword);
            sp.UnregisterStatisticsAgent(StatisticsGuid);

            var ProxyFactory = new AuthorizationProxyFactory();
            var authProxy = ProxyFactory.CreateProxy(_discoveryTree, Device.Ip, DevicePassword);
            authProxy.SetConfiguration(null);

            var au = new AuthenticationProxyFactory().CreateProxy(_discoveryTree, Device.Ip, DevicePassword);
            au.UnregisterAuthenticationAgent(AuthenticationGuid);


            var ap = new AccessoriesProxyFactory().CreateProxy(_discoveryTree, Device.Ip, DevicePassword);
            foreach (OwnedAccessoryRecord record in ap.GetOwnedAccessoryRecords())
            {
                ap.UnregisterAccessory(record.vendorId, record.productId, null);
            }
            return true;
        }
        public bool RemoteLogin(AuthenticationHandshake session)
        {
            var aapf = new AuthenticationProxyFactory();
            var aap = aapf.CreateProxy(_discoveryTree, Device.Ip, DevicePassword);

            string sessionId = null;
            // An existing context id on the handshake is released first. A release error is logged
            // and does not prevent a new reservation.
            if (!String.IsNullOrEmpty(session.SessionId))
            {
                _log.Trace("Releasing existing context {0}", session.SessionId);
                try
                {
                    aap.ReleaseAuthenticationContext(session.SessionId);
                    sessionId = "ok";
                }

                catch (Exception e)
                {
                    _log.Warn("Error while releasing context: {0}", e.Message);
                }
            }

            try
            {
                // The new context is reserved under the authentication agent's GUID, and its id is
                // stored back on the handshake for RemoteLogout.
                sessionId = aap.ReserveAuthenticationContext(AuthenticationGuid);
                session.SessionId = sessionId;
            }
            catch (Exception e)
            {
                _log.Error("Error while reserving new context: {0}", e.Message);
            }

            // Success means sessionId holds a non-empty value after both steps.
            return !string.IsNullOrEmpty(sessionId);

        }

        public bool RemoteLogout(AuthenticationHandshake session)
        {
            var aapf = new AuthenticationProxyFactory();
            var aap = aapf.CreateProxy(_discoveryTree, Device.Ip, DevicePassword);

            try
            {
                // Falls back to releasing by the authentication GUID when the handshake has no
                // context id. All errors are swallowed and the result is always true.
                aap.ReleaseAuthenticationContext(string.IsNullOrEmpty(session.SessionId) ? AuthenticationGuid : session.SessionId);
            }
            catch (Exception)
            {
            }

            return true;
        }
        #endregion

        /// <summary>
        /// Takes a language code and an English text key and returns the translation; null or empty
        /// means no translation.
        /// </summary>
        public delegate string TranslateHandler(string lang, string key);
    }
}
