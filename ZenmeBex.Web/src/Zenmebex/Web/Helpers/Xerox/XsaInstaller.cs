/*
 * Configures authentication on a networked printer over SNMP for one stored Device record.
 * Reconfigure is the entry point: unless the device uses external authentication, it installs when
 * device authentication is on and uninstalls when it is off. Install picks an authentication
 * protocol and writes a localized title and prompt. It then writes the server path and address the
 * device should use, and toggles the logon and accounting-code options through a Set helper that
 * carries the device password. Reconfigure stores the localization session and language before
 * Install runs; until then the _ translator returns keys unchanged.
 */
using System;
using System.Collections.Generic;
using NLog;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Web.DeviceMonitor;
using SnmpSharpNet;

namespace ZenmeBex.Web.Helpers.Xerox
{
    public class XsaInstaller
    {
        private static string AuthProtocol = "1.3.6.1.4.1.253.8.74.6.2.1.9.6.101.136.1";
        private static string AuthIp = "1.3.6.1.4.1.253.8.74.6.2.1.9.6.157.114.300";
        private static string AuthHostname = "1.3.6.1.4.1.253.8.74.6.2.1.9.6.157.113.300";
        private static string AuthServerPath = "1.3.6.1.4.1.253.8.74.6.2.1.9.6.157.118.300";
        private static string AuthDefaultPrompt = "1.3.6.1.4.1.253.8.74.6.2.1.9.6.157.128.1";
        private static string AuthTitle = "1.3.6.1.4.1.253.8.74.6.2.1.9.6.157.128.2";
        private static string AuthAllowAccCodes = "1.3.6.1.4.1.253.8.74.6.2.1.7.6.157.143.6";
        private static string LocalLogon = "1.3.6.1.4.1.253.8.74.6.2.1.7.6.157.143.5";
        private static string FeaturesControl = "1.3.6.1.4.1.253.8.74.6.2.1.9.6.101.137.13";
        /// <summary>
        /// These format strings take a row index: Language reads LocalUiLanguage as an integer and
        /// puts it in {0}, so index 3 reads 1.3.6.1.2.1.43.7.1.1.2.1.3.
        /// </summary>
        public static string LocalUiLanguage = "1.3.6.1.2.1.43.5.1.1.10.1";
        public static string LocalizationLanguage = "1.3.6.1.2.1.43.7.1.1.2.1.{0}";
        public static string LocalizationCountry = "1.3.6.1.2.1.43.7.1.1.3.1.{0}";
        public static string LocalizationCharset = "1.3.6.1.2.1.43.7.1.1.4.1.{0}";

        private Device Device { get; set; }
        private ISnmpWorker Snmp { get; set; }

        private readonly Logger _log = LogManager.GetCurrentClassLogger();
        private global::i18n.I18NSession _localization;
        private string[] _language;


        public XsaInstaller(Device device)
        {
            Device = device;
            // Every device read and write goes through this worker, which is built once from the
            // device record.
            Snmp = SnmpWorkerFactory.Create(Device);
        }

        /// <summary>
        /// Translates with the session and language that Reconfigure stored; before that, the key
        /// itself is returned, so enum names and English text appear as written.
        /// </summary>
        public string _(string key)
        {
            if (_localization == null)
            {
                return key;
            }
            return _localization.GetText(_language, key);
        }

        /// <summary>
        /// A non-empty Device.Language is used as is; only a null or empty value triggers the SNMP
        /// lookup. SNMP failures are logged and swallowed, and a null result becomes "en".
        /// </summary>
        public string[] Language()
        {
            string language = Device.Language;
            try
            {
                if (string.IsNullOrEmpty(language))
                {
                    int languageIndex = Snmp.ReadInt(LocalUiLanguage);
                    // An index of zero or below gives no row to read, so the language keeps its
                    // previous value.
                    if (languageIndex > 0)
                    {
                        string getLanguage = string.Format(LocalizationLanguage, languageIndex);
                        language = Snmp.ReadString(getLanguage);
                        if (string.IsNullOrEmpty(language))
                        {
                            language = "en";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _log.Warn(ex, "Cannot get language from device {0}", Device);
            }

            return new string[] { language ?? "en" };
        }

        private bool AllowChange()
        {
            // Returns false only for ExternalAuthentication, which blocks both install and
            // uninstall.
            return Device.AuthenticationMethod != AuthenticationMethods.ExternalAuthentication && Device.AuthenticationMethod != AuthenticationMethods.ExternalAuthentication;
        }

        public bool Reconfigure(global::i18n.I18NSession localizingSession)
        {
            var result = true;
            if (AllowChange())
            {
                // Localization is captured only on the install path, because only that path writes
                // translated text.
                if (Device.DeviceAuthentication)
                {
                    _localization = localizingSession;
                    _language = Language();
                    result = Install();
                }
                else
                {
                    result = Uninstall();
                }
            }
            else
            {
                _log.Info("Device has external authentication method.. skipping reconfiguration of XSA.");
            }

            return result;
        }

        public bool Uninstall()
        {
            var result = true;
            if (AllowChange())
            {
                _log.Debug("Uninstalling XSA on device {0} ({1})", Device.Name, Device.Ip);
                result = SetBlockingOfScreen(false);
                // The || short-circuits, so "local" is tried only when the device rejects "none";
                // the & keeps an earlier failure of the screen-blocking write.
                result &= SetAuthenticationProtocol("none") || SetAuthenticationProtocol("local");
                _log.Debug("Uninstallation has finished ({0}).", result);
            }
            else
            {
                _log.Info("Device has external authentication method.. skipping reconfiguration of XSA.");
            }

            return result;
        }

        private bool Install()
        {
            _log.Debug("Installing XSA on device {0} ({1})", Device.Name, Device.Ip);

            // If the device rejects "convenience", "secure" is tried instead; success with either
            // one counts.
            var result = SetAuthenticationProtocol("convenience");
            if (!result)
            {
                result = SetAuthenticationProtocol("secure");
            }

            result &= SetAuthenticationInfo();

            bool useAlternative = EnableAlternativeLogin();
            // Each option is first written in the OI/OV form keyed by an object identifier, then
            // retried in the SA/VL named-setting form. For example, Pin makes useAlternative true,
            // which sends OV=1, or VL=true on the retry; other methods send 2 or false.
            var authLogon = SetAuthenticatedInfo(string.Format("OI=1.3.6.1.4.1.253.8.74.6.2.1.7.6.157.143.5:OV={0}:", useAlternative ? 1 : 2));
            if (!authLogon)
            {
                authLogon = SetAuthenticatedInfo(string.Format("SA=LocalLogon:VL={0}:", useAlternative.ToString().ToLowerInvariant()));
            }

            result &= authLogon;

            // Accounting codes from the server are always enabled, with the same fallback between
            // the two forms.
            authLogon = SetAuthenticatedInfo("OI=1.3.6.1.4.1.253.8.74.6.2.1.7.6.157.143.6:OV=1:");
            if (!authLogon)
            {
                authLogon = SetAuthenticatedInfo("SA=GetAccountingCodesFromServer:VL=true:");
            }

            result &= authLogon;

            _log.Debug("SNMP Installation has finished ({0}).", result);

            return result;
        }

        private bool EnableAlternativeLogin()
        {
            AuthenticationMethods authenticationMethod = Device.AuthenticationMethod;
            return authenticationMethod == AuthenticationMethods.CardOrPin || 
                   authenticationMethod == AuthenticationMethods.DeviceAuthentication ||
                   authenticationMethod == AuthenticationMethods.Pin ||
                   authenticationMethod == AuthenticationMethods.IdCard;
        }

        private bool SetAuthenticationProtocol(string newValue)
        {
            return Snmp.Set(new[]
            {
                new Vb(new Oid(AuthProtocol)) {Type = AsnType.OCTETSTRING, Value = new OctetString(newValue)}
            });
        }

        private bool SetAuthenticationInfo()
        {
            // The title and prompt go out in a separate Set whose outcome does not affect the
            // return value; only the server-address write below decides it.
            var authTitle = new Vb(new Oid(AuthTitle)) { Type = AsnType.OCTETSTRING, Value = new OctetString(_("ZenmeBex Authentication")) };
            var authPrompt = new Vb(new Oid(AuthDefaultPrompt)) { Type = AsnType.OCTETSTRING, Value = new OctetString(GetAuthenticationPrompt()) };
            Snmp.Set(new[] { authTitle, authPrompt });
            List<Vb> vbs = new List<Vb>(3);
            // The path embeds the device IP as a query parameter.
            vbs.Add(new Vb(new Oid(AuthServerPath)) { Type = AsnType.OCTETSTRING, Value = new OctetString("/Helpers/XeroxAuthentication.asmx?ip=" + Device.Ip) });
            var bind = IISHelper.GetSslBinding(Device.Ip);
            string server = bind.Server;
            if (bind is DnsBinding)
            {
                vbs.Add(new Vb(new Oid(AuthHostname)){Type = AsnType.OCTETSTRING, Value = new OctetString(bind.Server)});
                server = "0.0.0.0";
            }
            vbs.Add(new Vb(new Oid(AuthIp)) { Type = AsnType.OCTETSTRING, Value = new OctetString(string.Format("{0}.{1}", server, bind.Port)) });
            return Snmp.Set(vbs.ToArray());
        }

        private string GetAuthenticationPrompt()
        {
            // The markup tokens are passed to the device unchanged, and enum member names serve as
            // translation keys. For example, CardOrPin produces the header, bullet 1 with the Card
            // text, then a break and bullet 2 with the Pin text.
            string result = _("Please use one of following authentication method:") + "<Br><1SpecChar,C_Bullet>";

            switch (Device.AuthenticationMethod)
            {
                case AuthenticationMethods.Card:
                case AuthenticationMethods.Pin:
                case AuthenticationMethods.IdCard:
                case AuthenticationMethods.Nfc:
                case AuthenticationMethods.XeroxProxMd:
                    result += _(Device.AuthenticationMethod.ToString());
                    break;

                case AuthenticationMethods.CardOrPin:
                    result += _(AuthenticationMethods.Card.ToString());
                    result += "<Br><2SpecChar,C_Bullet>" + _(AuthenticationMethods.Pin.ToString());
                    break;

                case AuthenticationMethods.DeviceAuthentication:
                    result += _(AuthenticationMethods.Card.ToString());
                    result += "<Br><2SpecChar,C_Bullet>" + _(AuthenticationMethods.IdCard.ToString());
                    break;

                case AuthenticationMethods.ExternalAuthentication:
                    result += _("Use external device for authentication.");
                    break;

                default:
                    result += _("Unknown authentication method.");
                    break;
            }
            return result;
        }

        /// <summary>
        /// Switches the feature-control setting between "secure" and "non-secure" using the OI/OV
        /// form; Uninstall passes false.
        /// </summary>
        public bool SetBlockingOfScreen(bool block)
        {
            const string param = "OI=1.3.6.1.4.1.253.8.74.6.2.1.9.6.101.137.13:OV={0}:";
            string blocking = block ? "secure" : "non-secure";
            return SetAuthenticatedInfo(string.Format(param, blocking));
        }

        /// <summary>
        /// Sends three values in one Set: a fixed integer, the setup string, and the device
        /// password, which falls back to "1111" when none is stored. Callers either combine the
        /// result with &amp; or use a failure to try the other setup form.
        /// </summary>
        private bool SetAuthenticatedInfo(string setup)
        {
            return Snmp.Set(new[]
            {
                new Vb(new Oid("1.3.6.1.4.1.253.8.74.7.2.1.1.6")) {Type = AsnType.INTEGER, Value = new Integer32(2225)},
                new Vb(new Oid("1.3.6.1.4.1.253.8.74.7.2.1.2.6")) {Type = AsnType.OCTETSTRING, Value = new OctetString(setup)},
                new Vb(new Oid("1.3.6.1.4.1.253.8.74.7.2.1.8.6")) { Type = AsnType.OCTETSTRING, Value = new OctetString(Device.DevicePassword ?? "1111") }
            });
        }
    }
}
