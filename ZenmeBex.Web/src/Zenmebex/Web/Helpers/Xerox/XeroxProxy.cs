/*
 * Talks to a multifunction device's SOAP web services to register and remove this application's
 * entries, replace a scan template, read device information, switch job-based accounting and the
 * Services pathway lock, choose the default Services application, and submit print jobs by URL.
 * Each public method builds its own client from the device address, and the WSE clients also get a
 * hashed username token and a username-over-transport policy. Configuration changes follow a
 * read-modify-write pattern: the current payload or registration is fetched, edited and sent back,
 * and the checksum from the read is passed on updates and deletes. Most methods log failures and
 * return false, null or an empty string instead of throwing. When IsVersaLink() is true, payloads
 * are written through VersaLinkXmlWriter, which drops the XML declaration and element namespaces.
 */
using System;
using System.Linq;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using NLog;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Microsoft.Web.Services3;
using Microsoft.Web.Services3.Addressing;
using Microsoft.Web.Services3.Design;
using Microsoft.Web.Services3.Security.Tokens;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Enums;
using ZenmeBex.Ipp;
using ZenmeBex.Web.Helpers.Xerox.RegistrationService;
using ZenmeBex.Web.Helpers.Xerox.TemplateService;

namespace ZenmeBex.Web.Helpers.Xerox
{
    public class XeroxProxy
    {
        /// <summary>
        /// Used as the prefix of every registration name, as the Registration vendor, and to
        /// recognise this application in the device's application list and default-application
        /// check.
        /// </summary>
        public const string VendorName = "ZenmeBex";

        private readonly static Logger Log = LogManager.GetCurrentClassLogger();

        #region Private helpers

        /// <summary>
        /// Builds the WSE credential from the device's stored login and password, substituting
        /// fixed defaults when either is null; the password goes out hashed, and every WSE client
        /// here pairs this token with CreatePolicy().
        /// </summary>
        public static UsernameToken CreateToken(Device device)
        {
            return new UsernameToken(device.DeviceLogin ?? "admin", device.DevicePassword ?? "1111", PasswordOption.SendHashed);
        }

        /// <summary>
        /// The policy holds a single UsernameOverTransportAssertion, so the token from CreateToken
        /// is carried over the transport chosen by GetProtocol.
        /// </summary>
        public static Policy CreatePolicy()
        {
            var policy = new Policy();
            policy.Assertions.Add(new UsernameOverTransportAssertion());
            return policy;
        }

        private static string GetProtocol(Device device)
        {
            if (device.PreferSsl)
            {
                ServicePointManager.ServerCertificateValidationCallback += delegate (object a, X509Certificate b, X509Chain c, System.Net.Security.SslPolicyErrors d)
                {
                    return true;
                };
            }
            
            return string.Format("{0}://{1}", device.PreferSsl ? "https" : "http", device.Ip);
        }

        /// <summary>
        /// The returned client is reused by callers for both the status lookup and the put, update
        /// or delete that follows.
        /// </summary>
        private static CUIRegistrationService CreateRegistrationService(Device device)
        {
            var regService = new CUIRegistrationService
            {
                Destination = new EndpointReference(new Uri(string.Format("{0}/webservices/office/cuiregistration/1/", GetProtocol(device)))),
            };
            regService.SetPolicy(CreatePolicy());
            regService.SetClientCredential(CreateToken(device));
            return regService;
        }

        private static Registration CreateRegistration(string appBinding, Device device, string action = null)
        {
            var baseUrl = StaticHolder.Configuration.Cluster.StrictSecurity ? appBinding : IISHelper.GetBinding(device.Ip).ToUrl(true);
            var tpe = device.TerminalLayout == TerminalLayout.MFP ? "mfp" : "terminal";
            var eip = new Registration
            {
                Name = AppName(action),
                Description = "Simple scan with OCR",
                VendorName = VendorName,
                SmallIconUrl = string.Format("{0}/mfp/Icon/{1}", baseUrl, QueryString(device, action)),
                DescriptionUrl = string.Format("{0}/content/description{1}.xml", baseUrl, action ?? string.Empty),
                Url = string.Format("{0}/{1}/{2}", appBinding, tpe, QueryString(device, action)),
            };
            return eip;
        }

        /// <summary>
        /// Parameters are appended in a fixed order: ip, then language, then operation. An empty or
        /// null language or action is left out, so a null action yields just "?ip=dev1" or
        /// "?ip=dev1&amp;language=en".
        /// </summary>
        private static string QueryString(Device device, string action)
        {
            var q = string.Format("?ip={0}", device.Ip);
            if (!string.IsNullOrEmpty(device.Language))
            {
                q = string.Format("{0}&language={1}", q, device.Language);
            }
            if (!string.IsNullOrEmpty(action))
            {
                q = string.Format("{0}&operation={1}", q, action);
            }
            return q;
        }

        /// <summary>
        /// A null action gives the bare VendorName. Registration, status lookup and deletion all
        /// derive the name here, so they stay consistent for the same action.
        /// </summary>
        private static string AppName(string action)
        {
            return string.Format("{0}{1}", VendorName, action ?? string.Empty);
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Returns the registration for the named application, or null when it does not exist or
        /// the lookup failed. A "No such registration." fault is treated as normal absence and is
        /// not logged. Only SoapException is caught, so other errors reach the caller. An existing
        /// service can be passed in to reuse its endpoint and credentials.
        /// </summary>
        internal static GetRegistrationResponse ApplicationStatus(Device device, string action, CUIRegistrationService regService = null)
        {
            GetRegistrationResponse response = null;
            CUIRegistrationService service = regService ?? CreateRegistrationService(device);
            var name = AppName(action);
            try
            {
                response = service.GetRegistration(new GetRegistrationRequest { name = name });
            }
            catch (System.Web.Services.Protocols.SoapException ex)
            {
                if (ex.Message != "No such registration.")
                {
                    Log.Error(ex, "Error during getting information about EIP application (ip: {0}).", device.Ip);
                }
            }
            return response;
        }

        public static bool RegisterApplication(Device device)
        {
            var result = true;
            CUIRegistrationService service = CreateRegistrationService(device);
            
            // The plain binding is the fallback. It is replaced by the SSL binding only when the
            // device prefers SSL and such a binding exists, and that URL then becomes appBinding
            // in every registration.
            var appBinding = IISHelper.GetBinding(device.Ip).ToUrl(true);
            if (device.PreferSsl)
            {
                if (IISHelper.GetSslBinding(device.Ip) != BindingHelper.Empty)
                {
                    appBinding = IISHelper.GetSslBinding(device.Ip).ToUrl(true);
                }
            }
            
            // Separate Scan and Print entries are registered only for a Full licence with
            // SeparateApplicationRegistration; otherwise one entry under the bare VendorName is
            // used. The &= lets Print still be attempted after Scan fails, and the method returns
            // true only if every attempt succeeded.
            if (device.SeparateApplicationRegistration && device.License == MfpLicense.Full)
            {
                result &= RegisterApplication(device, appBinding, service, "Scan");
                result &= RegisterApplication(device, appBinding, service, "Print");
            }
            else
            {
                result &= RegisterApplication(device, appBinding, service);
            }
            return result;
        }

        /// <summary>
        /// Works as an upsert. An existing entry is updated using its checksum, and its Provides
        /// list is copied over because the freshly built record has none. A missing entry is
        /// created with PutRegistration. Both paths use the same browser type. Returns false only
        /// on a SoapException.
        /// </summary>
        private static bool RegisterApplication(Device device, string appBinding, CUIRegistrationService service, string action = null)
        {
            Registration eip = CreateRegistration(appBinding, device, action);
            GetRegistrationResponse response = ApplicationStatus(device, action, service);

            const string browserType = "secondGenEIPBrowser";
            try
            {
                if (response != null)
                {
                    eip.Provides = response.entry.Provides;
                    service.UpdateRegistration(new UpdateRegistrationRequest { entry = eip, checksum = response.checksum, BrowserType = browserType });
                }
                else
                {
                    service.PutRegistration(new PutRegistrationRequest { entry = eip, BrowserType = browserType });
                }
            }
            catch (System.Web.Services.Protocols.SoapException ex)
            {
                Log.Error(ex, "Error during registration of EIP application (ip: {0}).", device.Ip);
                return false;
            }
            return true;
        }

        public static bool DeregisterApplication(Device device)
        {
            var result = true;
            CUIRegistrationService service = CreateRegistrationService(device);
            // The non-short-circuit & runs all three deletions (bare name, Scan, Print) whichever
            // registration mode was used. The result is true only when none of them failed.
            return result
                   & DeregisterApplication(service, device)
                   & DeregisterApplication(service, device, "Scan")
                   & DeregisterApplication(service, device, "Print");
        }

        /// <summary>
        /// A registration that is not found counts as success. An existing one is deleted by name
        /// together with the checksum just read.
        /// </summary>
        private static bool DeregisterApplication(CUIRegistrationService service, Device device, string action = null)
        {
            GetRegistrationResponse response = ApplicationStatus(device, action, service);
            if (response != null)
            {
                try
                {
                    service.DeleteRegistration(new DeleteRegistrationRequest { name = AppName(action), checksum = response.checksum });
                }
                catch (System.Web.Services.Protocols.SoapException ex)
                {
                    Log.Error(ex, "Error during deregistration of EIP application (ip: {0}).", device.Ip);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Replaces the fixed-name template, using the checksum from a fresh GetTemplate. When
        /// either call fails with a message that starts with one of the two not-found texts, the
        /// template is created with PutTemplate instead. Any other exception is logged and returns
        /// false.
        /// </summary>
        public static bool UpdateTemplate(Device device, string template)
        {
            var result = true;
            var service = new XrxTemplateManagementService()
            {
                Url = string.Format("{0}/webservices/office/template_management/1/", GetProtocol(device)),
            };
            const string name = "odScan.xst";
            try
            {
                var response = service.GetTemplate(new GetTemplateRequest { templateName = name });
                service.ReplaceTemplate(new ReplaceTemplateRequest { templateName = name, templateContent = template, priorChecksum = response.TemplateChecksum });
            }
            catch (Exception ex)
            {
                if (ex.Message.StartsWith("Was not able to find the requested template") ||
                    ex.Message.StartsWith("NoSuchTemplateException"))
                {
                    service.PutTemplate(new PutTemplateRequest { templateName = name, templateContent = template });
                }
                else
                {
                    Log.Error(ex, "Error during template update (ip: {0}).", device.Ip);
                    result = false;
                }
            }
            return result;
        }

        /// <summary>
        /// The service returns device information as an XML string. It is parsed into a document
        /// and its root element is deserialized with XmlUtil.DeviceInfoTypes. Any failure,
        /// including malformed XML, is logged and yields null.
        /// </summary>
        public static DeviceInformation DeviceInformation(Device device)
        {
            DeviceInformation information = null;
            var service = new DeviceConfigurationService()
            {
                Url = string.Format("{0}/webservices/office/device_configuration/1/", GetProtocol(device)),
            };
            try
            {
                var response = service.GetDeviceInformation(new GetDeviceInformationRequest());
                var xmlDocument = new XmlDocument();
                xmlDocument.LoadXml(response.Information);
                information = XmlUtil.Deserialize<DeviceInformation>(xmlDocument.DocumentElement, XmlUtil.DeviceInfoTypes);
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Error during getting info about device (ip: {0}).", device.Ip);
            }
            return information;
        }
        #endregion

        #region Accounting, Jobflow and Blocking screen

        /// <summary>
        /// Accounting is switched first. When the device uses JBA validation, JbaHelper is then
        /// configured against the same binding choice as RegisterApplication (SSL when preferred
        /// and available). This happens even if ChangeAccountingState returned false, and the
        /// returned value reflects only that state change.
        /// </summary>
        public static bool EnableAccounting(Device device)
        {
            var result = ChangeAccountingState(device, true);
            if (device.HasJbaValidation())
            {
                var baseUrl = IISHelper.GetBinding(device.Ip).ToUrl(true);
                if (device.PreferSsl)
                {
                    if (IISHelper.GetSslBinding(device.Ip) != BindingHelper.Empty)
                    {
                        baseUrl = IISHelper.GetSslBinding(device.Ip).ToUrl(true);
                    }
                }
                var jba = new JbaHelper(device);
                jba.SetConfig(device.HasJbaOnbox(), baseUrl);
            }
            return result;
        }

        public static bool DisableAccounting(Device device)
        {
            return ChangeAccountingState(device, false);
        }

        /// <summary>
        /// Returns false without changing anything when IsVersaLink() is false and SNMP reports the
        /// access-config web service disabled. Otherwise it reads the accounting configuration,
        /// edits it and writes it back. Nothing is caught here, so service and deserialization
        /// errors reach the caller.
        /// </summary>
        private static bool ChangeAccountingState(Device device, bool switchOn)
        {
            var result = false;
            if (device.IsVersaLink() || new XeroxSnmpProxy(device).IsWebServiceEnabled(XeroxWs.AccessConfigWs))
            {
                var service = new AccessConfigService
                {
                    Destination = new EndpointReference(new Uri(string.Format("{0}/webservices/office/accessconfig/1/", GetProtocol(device))))
                };
                service.SetPolicy(CreatePolicy());
                service.SetClientCredential(CreateToken(device));

                var s = service.GetAccountingMethodConfiguration(new VoidRequest()).AccessConfigSchema_AccountingMethodConfigurationPayload;
                var serializer = new XmlSerializer(typeof(AccountingMethodConfigurationPayload));
                var reader = new StringReader(s);
                var content = (AccountingMethodConfigurationPayload)serializer.Deserialize(reader);

                var jba = content.AccountingMethods.JBA;
                // Each value is paired with its Specified flag because XmlSerializer leaves out an
                // optional value type whose Specified flag is false; without it the device would
                // not receive the change.
                jba.AccountingMethodEnabled = switchOn;
                jba.AccountingMethodEnabledSpecified = true;
                // Validation can be on only while accounting is being enabled and the device has
                // JBA validation; disabling always turns it off.
                jba.Validation = switchOn ? device.HasJbaValidation() : false;
                jba.ValidationSpecified = true;

                // The prompt list is replaced only when enabling; on disable, the prompts read
                // from the device are sent back unchanged. With PIN authentication, prompt 0 (User
                // ID) is hidden and given a fixed default value, while prompt 1 (Account ID) is
                // always shown and masked.
                if (switchOn)
                {
                    jba.JBAPromptDetails = new[]
                    {
                        new JBAPromptDetails
                        {
                            DefaultValue = device.AuthenticationMethod == AuthenticationMethods.Pin ? "ODPIN" : string.Empty,
                            DisplayPrompt = device.AuthenticationMethod != AuthenticationMethods.Pin,
                            DisplayPromptSpecified = true,
                            Label = "User ID",
                            PromptIndex = 0,
                            PromptIndexSpecified = true,
                            MaskEntries = false,
                            MaskEntriesSpecified = true
                        },
                        new JBAPromptDetails
                        {
                            DefaultValue = string.Empty,
                            DisplayPrompt = true,
                            DisplayPromptSpecified = true,
                            Label = "Account ID",
                            PromptIndex = 1,
                            PromptIndexSpecified = true,
                            MaskEntries = true,
                            MaskEntriesSpecified = true
                        }
                    };
                }

                // The XSA and FDI methods are turned off only when they are currently enabled, so
                // their Specified flags are set only when a change is actually sent.
                var xsa = content.AccountingMethods.XSA;
                if (xsa.AccountingMethodEnabled)
                {
                    xsa.AccountingMethodEnabled = false;
                    xsa.AccountingMethodEnabledSpecified = true;
                }

                var fdi = content.AccountingMethods.FDI;
                if (fdi.AccountingMethodEnabled)
                {
                    fdi.AccountingMethodEnabled = false;
                    fdi.AccountingMethodEnabledSpecified = true;
                }

                // Pre-authorisation applies only when enabling and the device has
                // UsePreauthorization. The same value, "PreAuth" or "None", is written for print,
                // copy and the ScanJob entry. The ScanJob entry overwrites slot 0 of
                // AdditionalAuthorizationTypes, so the payload read from the device must already
                // contain that array with at least one element.
                var preauth = switchOn && device.UsePreauthorization;
                var jobLimits = content.JobLimitsSettings;
                // The job-limit server URL follows the same rule as elsewhere: the SSL binding
                // when preferred and present, otherwise the plain binding, with the fixed
                // JobLimit.asmx path appended.
                var jlBinding = device.PreferSsl && IISHelper.GetSslBinding(device.Ip) != BindingHelper.Empty ? IISHelper.GetSslBinding(device.Ip) : IISHelper.GetBinding(device.Ip);
                jobLimits.ServerURL = string.Format("{0}/Helpers/JobLimit.asmx", jlBinding.ToUrl(true));
                jobLimits.PrintErrorHandling = "Screen";
                var printtype = preauth ? "PreAuth" : "None";
                jobLimits.AuthorizationType.PrintJob = printtype;
                jobLimits.AuthorizationType.CopyJob = printtype;
                jobLimits.AdditionalAuthorizationTypes[0] = new AdditionalAuthorizationType
                {
                    AuthorizationName = "ScanJob",
                    AuthorizationValue = printtype
                };

                // On the IsVersaLink() path, the writer strips every element namespace, and the
                // string Replace then puts the default namespace back on the root start tag only.
                // The Replace matches only the exact bare root tag the writer produces. Other
                // devices get the serializer's normal output, including the XML declaration.
                var serialized = string.Empty;
                var sw = new StringWriter();
                if (device.IsVersaLink())
                {
                    using (var xw = new VersaLinkXmlWriter(sw))
                    {
                        var ns = new XmlSerializerNamespaces();
                        ns.Add(string.Empty, "http://www.xerox.com/webservices/office/accessconfig/1");
                        serializer.Serialize(xw, content, ns);
                    }
                    serialized = sw.ToString().Replace("<AccountingMethodConfigurationPayload>", "<AccountingMethodConfigurationPayload xmlns=\"http://www.xerox.com/webservices/office/accessconfig/1\">");
                }
                else
                {
                    serializer.Serialize(sw, content);
                    serialized = sw.ToString();
                }

                service.SetAccountingMethodConfiguration(new SetAccountingMethodConfigurationRequestType
                {
                    AccessConfig_AccountingMethodConfigurationPayload = serialized
                });
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Read-modify-write of the access configuration that sets the "Services" pathway to Locked
        /// or Open. If the payload has no pathways or no Services pathway, the payload is written
        /// back unchanged and true is still returned. Exceptions are not caught here.
        /// </summary>
        public static bool ChangeBlockingScreen(Device device, bool switchOn)
        {
            var result = false;

            if (device.IsVersaLink() || new XeroxSnmpProxy(device).IsWebServiceEnabled(XeroxWs.AccessConfigWs))
            {
                var service = new AccessConfigService
                {
                    Destination = new EndpointReference(new Uri(string.Format("{0}/webservices/office/accessconfig/1/", GetProtocol(device)))),
                };
                service.SetPolicy(CreatePolicy());
                service.SetClientCredential(CreateToken(device));

                var s = service.GetAccessConfiguration(new VoidRequest()).AccessConfigSchema_AccessConfigurationPayload;
                var serializer = new XmlSerializer(typeof(AccessConfigurationPayload));
                var reader = new StringReader(s);
                var content = (AccessConfigurationPayload)serializer.Deserialize(reader);

                var pathways = content.Pathways;
                if (pathways != null && pathways.Pathway != null && pathways.Pathway.Length != 0)
                {
                    var services = pathways.Pathway.FirstOrDefault(e => e.PathwayName == "Services");
                    if (services != null)
                    {
                        services.AccessType = switchOn ? "Locked" : "Open";
                    }
                }

                var serialized = string.Empty;
                var sw = new StringWriter();
                if (device.IsVersaLink())
                {
                    using (var xw = new VersaLinkXmlWriter(sw))
                    {
                        var ns = new XmlSerializerNamespaces();
                        ns.Add(string.Empty, "http://www.xerox.com/webservices/office/accessconfig/1");
                        serializer.Serialize(xw, content, ns);
                    }
                    serialized = sw.ToString().Replace("<AccessConfigurationPayload>", "<AccessConfigurationPayload xmlns=\"http://www.xerox.com/webservices/office/accessconfig/1\">");
                }
                else
                {
                    serializer.Serialize(sw, content);
                    serialized = sw.ToString();
                }

                service.SetAccessConfiguration(new SetAccessConfigurationRequestType
                {
                    AccessConfig_AccessConfigurationPayload = serialized
                });
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Builds the UI configuration client. Unlike the other endpoints, its path has no trailing
        /// slash.
        /// </summary>
        public static XrxUiConfigurationService CreateUiConfigurationService(Device device)
        {
            var service = new XrxUiConfigurationService
            {
                Destination = new EndpointReference(new Uri(string.Format("{0}/webservices/XConfig-UI/01", GetProtocol(device)))),
            };
            service.SetClientCredential(CreateToken(device));
            service.SetPolicy(CreatePolicy());
            return service;
        }

        public static bool SetZenmeBexAsDefaultApplication(Device device)
        {
            // The short-circuit || makes this return true without contacting the device when
            // SeparateApplicationRegistration is set; only the single-entry mode changes the
            // default.
            return device.SeparateApplicationRegistration || SetDefaultApplication(device, false);
        }

        public static bool ResetDefaultApplication(Device device)
        {
            return SetDefaultApplication(device, true);
        }

        /// <summary>
        /// First makes Services the default pathway, then sets the default application inside it:
        /// "Home" when resetting, VendorName otherwise. If ChooseApplication finds nothing, only
        /// the pathway changes and the result is still true. Any exception returns false.
        /// </summary>
        private static bool SetDefaultApplication(Device device, bool reset)
        {
            var result = false;
            try
            {
                var service = CreateUiConfigurationService(device);
                // SOAP 1.2 is set only on this client; IsZenmeBexAsDefaultApplication and
                // ChooseApplication's client otherwise use the client's default.
                service.SoapVersion = System.Web.Services.Protocols.SoapProtocolVersion.Soap12;
                var pathway = new PathwayType { Name = "Services" };
                var defaultPathway = new SetDefaultPathwayRequestType { Pathway = pathway };
                service.SetDefaultPathway(defaultPathway);

                ApplicationType application = ChooseApplication(service, reset);
                if (application != null)
                {
                    var defaultApplication = new SetPathwayDefaultApplicationRequestType
                    {
                        Application = application,
                        Pathway = pathway
                    };
                    service.SetPathwayDefaultApplication(defaultApplication);
                }
                result = true;
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Error while setting ZenmeBex as default application.");
            }
            return result;
        }

        public static bool IsZenmeBexAsDefaultApplication(Device device)
        {
            var result = false;
            try
            {
                var service = CreateUiConfigurationService(device);
                var defaultPathway = new GetDefaultPathwayRequestType();
                GetDefaultPathwayResponseType defaultPathwayResponse = service.GetDefaultPathway(defaultPathway);
                if (defaultPathwayResponse.Pathway.Name == "Services")
                {
                    var defaultApplicationRequest = new GetPathwayDefaultApplicationRequestType
                    {
                        Pathway = defaultPathwayResponse.Pathway
                    };
                    GetPathwayDefaultApplicationResponseType defaultApplicationResponse = service.GetPathwayDefaultApplication(defaultApplicationRequest);
                    // Requires both a name starting with VendorName and the exact vendor, so
                    // "ZenmeBexScan" or a name with an added suffix still counts. Any other
                    // default pathway, or any error, yields false.
                    result = defaultApplicationResponse.Application.Name.StartsWith(VendorName) && defaultApplicationResponse.Application.Vendor == VendorName;
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Error while getting info about default application.");
            }
            return result;
        }

        /// <summary>
        /// An exact name match is preferred. When none exists, the first name that contains appName
        /// is taken. For example, for a list ["Copy", "ZenmeBex with SSL"] and reset false, the
        /// exact match fails and the contains match returns the second entry. Returns null when
        /// nothing matches or the enumeration throws.
        /// </summary>
        public static ApplicationType ChooseApplication(XrxUiConfigurationService client, bool reset)
        {
            ApplicationType selectedApplication = null;
            try
            {
                var listApplicationRequest = new EnumerateApplicationListRequestType
                {
                    Pathway = new PathwayType
                    {
                        Name = "Services"
                    }
                };
                ApplicationType[] applicationList = client.EnumerateApplicationList(listApplicationRequest);
                var appName = reset ? "Home" : VendorName;
                selectedApplication = applicationList.FirstOrDefault(e => e.Name == appName);
                if (selectedApplication == null)
                {
                    // When service registration with ssl is used, xerox renames eip name - adds 'with SSL' suffix
                    selectedApplication = applicationList.FirstOrDefault(e => e.Name.Contains(appName));
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Error while getting list of application.");
            }
            return selectedApplication;
        }
        #endregion

        #region Print service

        /// <summary>
        /// Uses GetInterfaceVersion as an availability probe. Any exception means unavailable and
        /// is logged only at trace level.
        /// </summary>
        public static bool CheckPrintService(Device device)
        {
            var result = false;
            var worker = new WSPrintServiceService
            {
                Url = string.Format("{0}/webservices/WS-PrintService/1/", GetProtocol(device)),
            };
            worker.SoapVersion = System.Web.Services.Protocols.SoapProtocolVersion.Soap12;
            try
            {
                var request = new GetInterfaceVersionRequestType();
                worker.GetInterfaceVersion(request);
                result = true;
            }
            catch (System.Exception)
            {
                Log.Trace("WS Print Service is not available");
            }
            return result;
        }

        /// <summary>
        /// Returns the device's job id, or an empty string when delivery fails. The print ticket
        /// and a URL the device can fetch the document from are sent together, and the job id in
        /// the reply is normalised.
        /// </summary>
        public static string DeliverPrintJob(Device device, Copy copy, PrintOptions options = null)
        {
            var jobId = string.Empty;
            var worker = new WSPrintServiceService
            {
                Url = string.Format("{0}/webservices/WS-PrintService/1/", GetProtocol(device)),
            };
            worker.SoapVersion = System.Web.Services.Protocols.SoapProtocolVersion.Soap12;
            try
            {
                var request = new InitiatePrintJobURLRequestType();
                request.JobModelSchemaCommon_PrintJobTicket = CreatePrintTicket(device, copy, options);
                var documentUrl = copy.Job.Source.Type == NodeType.Mfp ?
                        string.Format("{0}/Mfp/Copy/Data/{1}", copy.Job.Source.Ip, copy.Id) :
                        string.Format("{0}/File?file={1}", copy.Job.Source.Ip, copy.Job.DataFile);
                if (copy.Job.Source.Type == NodeType.Mfp)
                {
                    var uri = new Uri(documentUrl);
                    documentUrl = string.Format("http://{0}:{1}/Mfp/Copy/Data/{2}", uri.Host, uri.Port - 1, copy.Id);
                }
                request.PrintDocumentURL = documentUrl;
                var reposnse = worker.InitiatePrintJobURL(request);
                // Everything after the first colon is kept when the colon is not the first
                // character, so "job:42" becomes "42" and "a:b:c" becomes "b:c". On IsVersaLink()
                // devices, an id starting with "0" is then read as hexadecimal, so "0A" becomes
                // "10".
                jobId = reposnse.JobId.IndexOf(':') > 0 ? reposnse.JobId.Substring(reposnse.JobId.IndexOf(':') + 1) : reposnse.JobId;
                if (device.IsVersaLink() && jobId.StartsWith("0"))
                {
                    var result = Convert.ToInt32(jobId, 16);
                    Log.Trace("Converting ID (probably in hexa): {0} -> {1}", jobId, result);
                    jobId = Convert.ToString(result);
                }
            }
            catch (System.Web.Services.Protocols.SoapException ex)
            {
                // For a SOAP fault, the text of the first detail child is logged when present,
                // because it usually carries more than the fault message.
                Log.Error(ex, "WS Print Service delivery fail: {0}", ex.Detail != null && ex.Detail.FirstChild != null ? ex.Detail.FirstChild.InnerText : ex.Message);
            }
            catch (Exception ex)
            {
                Log.Error(ex, "WS Print Service delivery fail: ");
            }
            return jobId;
        }

        /// <summary>
        /// Output stays null, leaving device defaults in force, unless options are present and
        /// IsChanged() is true. Even then, only fields that differ from their neutral value are
        /// set: copies above zero, a selected colour, anything other than one-sided, and a selected
        /// finishing.
        /// </summary>
        private static string CreatePrintTicket(Device device, Copy copy, PrintOptions options)
        {
            PrintJobTicketJobProcessingOutput output = null;
            if (options != null && options.IsChanged())
            {
                Log.Trace("Changing print options to: {0}", options);
                output = new PrintJobTicketJobProcessingOutput();
                if (options.Copies > 0)
                {
                    output.Copies = options.Copies.ToString();
                }
                if (options.Color != ColorOption.NotSelected)
                {
                    output.ColorEffectsType = PrintOptionsHelper.ToXeroxWs(options.Color);
                }
                if (options.Sides != SidesOption.OneSided)
                {
                    output.Sides = PrintOptionsHelper.ToXeroxWs(options.Sides);
                }
                if (options.Finishings != FinishingOption.NotSelected)
                {
                    output.Finishings = new CTFinishings();
                    // None explicitly sets staple, punch and fold to "None", and StapleFold sets
                    // both staple and fold. Any value not listed leaves an empty finishings
                    // object.
                    switch (options.Finishings)
                    {
                        case FinishingOption.None:
                            output.Finishings.StapleFinishing = "None";
                            output.Finishings.PunchFinishing = "None";
                            output.Finishings.FoldFinishing = "None";
                            break;
                        case FinishingOption.Staple:
                            output.Finishings.StapleFinishing = "Staple";
                            break;
                        case FinishingOption.Punch:
                            output.Finishings.PunchFinishing = "Punch";
                            break;
                        case FinishingOption.Fold:
                            output.Finishings.FoldFinishing = "Fold";
                            break;
                        case FinishingOption.StapleFold:
                            output.Finishings.FoldFinishing = "Fold";
                            output.Finishings.StapleFinishing = "Staple";
                            break;
                        case FinishingOption.StapleRightTop:
                            output.Finishings.StapleFinishing = "StapleTopRight";
                            break;
                        case FinishingOption.StapleDoubleLeft:
                            output.Finishings.StapleFinishing = "EdgeStitchLeft";
                            break;
                    }
                }
            }
            var ticket = new PrintJobTicket
            {
                JobDescription = new PrintJobTicketJobDescription
                {
                    JobName = PrepareJobName(copy),
                    JobOriginatingUserName = copy.User.Login() ?? copy.User.UserName,
                },
                JobProcessing = new PrintJobTicketJobProcessing
                {
                    Output = output
                },
            };
            var writer = new StringWriter();
            var serializer = new XmlSerializer(typeof(PrintJobTicket));
            // On IsVersaLink() devices the ticket is written indented, with no XML declaration and
            // no element namespaces; other devices get the serializer's default output.
            if (device.IsVersaLink())
            {
                using (var xw = new VersaLinkXmlWriter(writer))
                {
                    serializer.Serialize(xw, ticket);
                }
            }
            else
            {
                serializer.Serialize(writer, ticket);
            }
            return writer.ToString();
        }

        private static string PrepareJobName(Copy copy)
        {
            // A non-empty job title is escaped; otherwise the name falls back to a fixed prefix
            // plus the copy id.
            return !string.IsNullOrEmpty(copy.Job.Title) ? XmlEscape(copy.Job.Title) : string.Format("ZenmeBex job {0}", copy.Id);
        }

        /// <summary>
        /// Escapes by assigning the text to an element's InnerText and reading back its InnerXml,
        /// so "A &amp; B &lt;1&gt;" becomes "A &amp;amp; B &amp;lt;1&amp;gt;".
        /// </summary>
        private static string XmlEscape(string unescaped)
        {
            var doc = new XmlDocument();
            var node = doc.CreateElement("root");
            node.InnerText = unescaped;
            return node.InnerXml;
        }
        #endregion
    }

    /// <summary>
    /// XmlTextWriter that writes indented output, omits the XML declaration, and writes every
    /// element without a prefix or namespace URI.
    /// </summary>
    public class VersaLinkXmlWriter : XmlTextWriter
    {
        public VersaLinkXmlWriter(StringWriter output)
            : base(output)
        {
            Formatting = Formatting.Indented;
        }

        public override void WriteStartDocument()
        {
            //NOOP - Don*t write XML directive
        }

        /// <summary>
        /// The other WriteStartElement overloads of XmlWriter route to this one, so every element,
        /// the root included, loses its prefix and namespace; for example, a prefixed "x:Foo" is
        /// written as "&lt;Foo&gt;".
        /// </summary>
        public override void WriteStartElement(string prefix, string localName, string ns)
        {
            base.WriteStartElement("", localName, "");//remove namespace
        }
    }
}
