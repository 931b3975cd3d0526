/*
 * Installs, removes and checks an application on a Xerox device, and starts or ends remote login
 * sessions on it. Install refreshes the screen resolution from device information and raises
 * Update. It then reconfigures through an XsaInstaller, blocks the screen, enables the web service
 * over SNMP if needed, registers the application, and optionally enables accounting and
 * default-application status; Uninstall undoes these steps. Each step's result is AND-ed into the
 * total. Remote login and logout call the device's smart-auth web service, and a process-wide
 * certificate callback tolerates TLS errors only for hosts this class has contacted on that path.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

using ZenmeBex.Contracts.Entities;
using ZenmeBex.Web.Helpers;
using ZenmeBex.Web.Helpers.Xerox;

using NLog;
using i18n;

namespace ZenmeBex.Web.DeviceLayer
{
    public class XeroxLayer : IDeviceLayer
    {
        protected static Logger Log = LogManager.GetCurrentClassLogger();

        public Device Device { get; set; }

        public XeroxLayer(Device device)
        {
            Device = device;
        }

        /// <summary>Installation, reconfiguration and activation of application onto the <see cref="Device"/>.</summary>
        /// <returns>true if operation has been successful.</returns>
        public bool Install(I18NSession localizingSession)
        {
            var result = false;

            var deviceInfo = XeroxProxy.DeviceInformation(Device);
            if (deviceInfo != null)
            {
                // When device information is unavailable, the stored resolution is kept.
                var canvas = deviceInfo.display.canvasSize;

                Device.Resolution = ScreenResolutionHelper.Parse(canvas.width, canvas.height);
            }

            // Update is raised after the resolution is refreshed, so subscribers see the new
            // value.
            Update();

            var installer = new XsaInstaller(Device);
            // Reconfigure runs outside the try block, so its exceptions reach the caller instead
            // of turning into false.
            result = installer.Reconfigure(localizingSession);

            try
            {
                // Using &= lets later steps run after a failure. Only an exception stops the
                // sequence, and it forces the result to false.
                result &= SetBlockingOfScreen(installer, true);

                var proxy = new XeroxSnmpProxy(Device);
                if (!proxy.IsWebServiceEnabled(XeroxWs.XsaWs))
                {
                    proxy.EnableWebService(XeroxWs.XsaWs);
                }

                result &= XeroxProxy.RegisterApplication(Device);

                if (Device.UseAccounting)
                {
                    result &= XeroxProxy.EnableAccounting(Device);
                }

                if (Device.DefaultApplication)
                {
                    result &= XeroxProxy.SetZenmeBexAsDefaultApplication(Device);
                }
            }
            catch (Exception exception)
            {
                Log.Error(exception, "Error during installing device.");
                result = false;
            }

            return result;
        }

        /// <summary>Uninstallation of application from the <see cref="Device"/>.</summary>
        /// <returns>true if uninstallation has been successful. Otherwise false.</returns>
        public bool Uninstall()
        {
            var installer = new XsaInstaller(Device);
            // There is no exception handling here, and every step runs regardless of earlier
            // failures.
            var result = installer.Uninstall();

            result &= SetBlockingOfScreen(installer, false);

            if (Device.UseAccounting)
            {
                result &= XeroxProxy.DisableAccounting(Device);
            }

            if (Device.DefaultApplication)
            {
                result &= XeroxProxy.ResetDefaultApplication(Device);
            }

            // Deregistration runs last, after accounting and the default application have been
            // reset.
            result &= XeroxProxy.DeregisterApplication(Device);

            return result;
        }

        /// <summary>
        /// The XSA installer is tried first, and XeroxProxy is used only when that returns false;
        /// for example, installer false and proxy true yields true.
        /// </summary>
        private bool SetBlockingOfScreen(XsaInstaller xsa, bool newState)
        {
            var result = xsa.SetBlockingOfScreen(newState);
            if (!result)
            {
                result = XeroxProxy.ChangeBlockingScreen(Device, newState);
            }
            return result;
        }

        public bool Status()
        {
            // With separate registration, both Scan and Print must return a status; otherwise one
            // combined application is checked.
            if (!Device.SeparateApplicationRegistration)
                return XeroxProxy.ApplicationStatus(Device, null, null) != null;
            return XeroxProxy.ApplicationStatus(Device, "Scan", null) != null
                   && XeroxProxy.ApplicationStatus(Device, "Print", null) != null;
        }

        public bool RemoteLogin(AuthenticationHandshake session)
        {
            // An empty session ID is replaced with a random GUID written back into the handshake,
            // so the caller holds the ID used for the later logout.
            if (string.IsNullOrEmpty(session.SessionId))
            {
                //client didn't specify Smart Authentication SessionId, generate it randomly
                session.SessionId = Guid.NewGuid().ToString();
            }

            CreateDeviceService(Device.Ip).InitiateLogin(new InitiateLoginRequest
                                                             {
                                                                 SessionID = session.SessionId
                                                             });
            // This returns true whenever the call does not throw, and the service response is not
            // inspected.
            return true;
        }

        public bool RemoteLogout(AuthenticationHandshake session)
        {
            CreateDeviceService(Device.Ip).ForceLogout(new ForceLogoutRequest
                                                           {
                                                               AllowCurrentJobToComplete = true,
                                                               AllowCurrentJobToCompleteSpecified = true,
                                                               SessionID = session.SessionId,
                                                               MessageToUser = "Logout by mobile application"
                                                           });
            return true;
        }

        private const string SmartAuthPath = "/webservices/office/smart_auth/1";
        /// <summary>
        /// This set is static, shared by all instances and the certificate callback, and every
        /// access locks on it.
        /// </summary>
        private static readonly HashSet<string> DeviceHosts = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        private SmartAuthDeviceService CreateDeviceService(string ip)
        {
            var service = new SmartAuthDeviceService
            {
                Url = string.Format("https://{0}{1}", ip, SmartAuthPath)
            };
            lock (DeviceHosts)
            {
                DeviceHosts.Add(new Uri(service.Url).Host);
            }
            // Removing the handler before adding it keeps exactly one registration, no matter how
            // many services are created.
            ServicePointManager.ServerCertificateValidationCallback -= ValidateDeviceCertificate;
            ServicePointManager.ServerCertificateValidationCallback += ValidateDeviceCertificate;

            return service;
        }

        private static bool ValidateDeviceCertificate(object sender, X509Certificate certificate, X509Chain chain,
            SslPolicyErrors errors)
        {
            // Certificates with no policy errors are accepted for any request.
            if (errors == SslPolicyErrors.None)
                return true;

            var request = sender as HttpWebRequest;
            if (request == null
                || request.RequestUri.Scheme != Uri.UriSchemeHttps
                || !request.RequestUri.AbsolutePath.StartsWith(SmartAuthPath, StringComparison.OrdinalIgnoreCase))
                return false;
            lock (DeviceHosts)
            {
                return DeviceHosts.Contains(request.RequestUri.Host);
            }
        }

        public event DeviceLayer.UpdateHandler Update;
    }
}
