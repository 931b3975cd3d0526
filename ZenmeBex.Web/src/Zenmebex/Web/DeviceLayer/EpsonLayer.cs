/*
 * Drives an Epson device over its JSON HTTP interface by POSTing each call to /epsonhello/{path}
 * with the device's access code as access_token. Install reads the device configuration, claims or
 * creates a "zenmebex" access-control user, points the open-platform server settings at this
 * server's terminal pages and notification endpoint, then records the latest job number and
 * possibly the screen resolution. Status checks those same settings, and Uninstall blanks them.
 * Login, logout, scanning and screen changes are thin wrappers over the direct API calls. Install,
 * and each later call to Update, persist the device state that the methods change.
 */
using System;
using System.Linq;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Epson;
using ZenmeBex.Web.Helpers;
using RestSharp;
using Newtonsoft.Json;
using Config = ZenmeBex.Epson.Config;
namespace ZenmeBex.Web.DeviceLayer
{
    public class EpsonLayer : IDeviceLayer
    {
        private NLog.Logger _log = NLog.LogManager.GetCurrentClassLogger();

        private const string AccessToken = "123";

        public event UpdateHandler Update;

        public Device Device { get; set; }

        public EpsonLayer(Device device)
        {
            Device = device;
        }

        private string Url()
        {
            return string.Format("http{0}://{1}", Device.PreferSsl ? "s" : string.Empty, Device.Ip);
        }

        private string AccessCode()
        {
            // Uses the stored Device.Config when there is one; otherwise it derives a non-negative
            // number from the hash of the IP string. Install stores this value, and the same value
            // is later sent as access_token.
            return Device.Config ?? Math.Abs(Device.Ip.GetHashCode()).ToString();
        }

        public bool Install(global::i18n.I18NSession session)
        {
            // Saving the access code before any request keeps the token written to the device the
            // same as the one every later request sends.
            if (Device.Config == null)
            {
                Device.Config = AccessCode();
                Update();
            }

            var config = GetConfig();
            // When the device rejects the token, for example because this code has not been
            // installed there yet, the configuration is read again without a token and the admin
            // password is used alone.
            if (config == null || config.error == Error.invalid_access_token) config = GetConfig(false);
            AccessControlUserSetting[] settings = null;
            if (config.AccessControlSettings != null && config.AccessControlSettings.AccessControlUserSetting != null && config.AccessControlSettings.AccessControlUserSetting.Length > 0)
                settings = config.AccessControlSettings.AccessControlUserSetting;
            // A device with no user settings starts from a single blank entry, so the search below
            // can claim it.
            if (settings == null) settings = new AccessControlUserSetting[] { new AccessControlUserSetting() };

            // Reuses an existing "zenmebex" entry first and then the first unnamed slot. A new
            // entry is appended only when both are missing, so repeated installs do not add
            // duplicate users.
            var setting = settings.FirstOrDefault(e => e.UserName == "zenmebex") ?? settings.FirstOrDefault(e => string.IsNullOrEmpty(e.UserName));
            if (setting == null)
            {
                setting = new AccessControlUserSetting();
                settings = settings.Concat(new[] { setting }).ToArray();
            }
            setting.UserName = "zenmebex";
            setting.Password = "test";
            setting.FuncControlFlag = new[] {
                Function.copy,
                Function.color_print,
                Function.scan,
                Function.mem_print,
                Function.com_print
            };

            var binding = Device.PreferSsl ? IISHelper.GetSslBinding(Device.Ip) : IISHelper.GetBinding(Device.Ip);

            // Example: with Language "de", l is "?language=de" and the initial page becomes
            // {binding}/terminal/Authentication/Epson?language=de.
            var l = string.IsNullOrEmpty(Device.Language) ? string.Empty : string.Format("?language={0}", Device.Language);

            var configuration = new Config
            {
                AccessControlSettings = new AccessControlSettings
                {
                    AccessControlBasic = 3,
                    AccessControlUserSetting = settings
                },
                OpenPlatformSettings = new OpenPlatformSettings
                {
                    ServerConnection = new ServerConnection
                    {
                        VerifyCertForBrowser = 0,
                        EnableQuotaManagement = 0,
                        ServerSettings = new[]
                        {
                            new ServerSetting
                            {
                                // This is the same value that ExecuteRequest puts in every
                                // access_token query parameter.
                                AccessToken = AccessCode(),
                                InitialWebPageURL = string.Format("{0}/terminal/Authentication/Epson{1}", binding.ToUrl(true), l),
                                NotificationTimeout = 10,
                                NotificationURL = string.Format("{0}/api/epson", binding.ToUrl(true)),
                                RepresentativeWebPageURL = string.Format("{0}/terminal{1}", binding.ToUrl(true), l)
                            },
                        },
                    }
                }
            };

            var response = Configure(configuration);
            // A failed configure is only logged here; Install still goes on and reports the
            // failure through its return value.
            if (response.error != Error.none)
            {
                _log.Error("Error message from Epson installation: {0}", response.error);
            }

            var jobs = GetDeviceData(new GetDeviceDataRequest(Section.job_log)).job_log;
            // The highest sequential_number in the job log marks where job tracking starts, and it
            // is stored as DeviceLogin.
            var jid = jobs.Max(e => e.sequential_number);

            Device.DeviceLogin = jid.ToString() ?? "";

            // The device capabilities are queried only while the resolution is still
            // Display1280_768; any other value is kept as it is.
            if (Device.Resolution == ScreenResolution.Display1280_768)
            {
                var capabilities = GetDeviceData(new GetDeviceDataRequest(Section.device_capabilities));
                var horizontal = capabilities.device_capabilities.screen_horizontal_pixel;
                var vertical = capabilities.device_capabilities.screen_vertical_pixel;
                Device.Resolution = ScreenResolutionHelper.Parse(horizontal, vertical);
            }

            // Persists DeviceLogin and any resolution that was detected.
            Update();

            return response.error == Error.none;
        }

        public bool RemoteLogin(AuthenticationHandshake session)
        {
            var response = Authorize(session);
            return response.error == Error.none;
        }

        public bool RemoteLogout(AuthenticationHandshake session)
        {
            // Logout sends the same authorize request as login, with the action switched to
            // logout.
            var response = Authorize(session, false);
            return response.error == Error.none;
        }

        public bool Status()
        {
            var ok = false;

            var config = GetConfig();
            if (config.error == Error.none)
            {
                // Reports true only when every check passes: AccessControlBasic is 3, a "zenmebex"
                // user exists, and all three URLs of the first server setting begin with this
                // server's current binding.
                ok = config.AccessControlSettings.AccessControlBasic == 3;
                ok &= config.AccessControlSettings.AccessControlUserSetting.Any(e => e.UserName == "zenmebex");
                var settings = config.OpenPlatformSettings.ServerConnection.ServerSettings[0];
                var l = (Device.PreferSsl ? IISHelper.GetSslBinding(Device.Ip) : IISHelper.GetBinding(Device.Ip)).ToUrl(true);
                // A prefix match means that changing PreferSsl or the server binding makes Status
                // return false until the device is installed again.
                ok &= settings.InitialWebPageURL.StartsWith(l);
                ok &= settings.NotificationURL.StartsWith(l);
                ok &= settings.RepresentativeWebPageURL.StartsWith(l);
            }

            return ok;
        }

        public bool Uninstall()
        {
            var ok = false;

            var config = GetConfig();
            if (config != null && config.error == Error.none)
            {
                // The "zenmebex" entry is cleared in place rather than removed, so Install can
                // find the now-blank slot again later.
                var setting = config.AccessControlSettings.AccessControlUserSetting.FirstOrDefault(e => e.UserName == "zenmebex");
                if (setting != null)
                {
                    setting.UserName = string.Empty;
                    setting.Password = string.Empty;
                    setting.FuncControlFlag = new Function[0];
                }

                // Only the first server setting is replaced; the rest of the configuration read
                // from the device is written back unchanged.
                config.OpenPlatformSettings.ServerConnection.ServerSettings[0] = new ServerSetting
                {
                    AccessToken = string.Empty,
                    InitialWebPageURL = string.Empty,
                    NotificationTimeout = 10,
                    NotificationURL = string.Empty,
                    RepresentativeWebPageURL = string.Empty
                };

                var response = Configure(config);
                ok = response.error == Error.none;
            }

            return ok;
        }

        public bool StartScan(ScanSettings settings, FtpConfig ftp)
        {
            // Example: UserId 5, DeviceId 2, FlowId 7, ParameterFile "a" and a null SeparateCode
            // give "epson_5_2_7_a_", which is used as the scanned file's header name.
            var job = string.Format("epson_{0}_{1}_{2}_{3}_{4}",
                settings.UserId,
                settings.DeviceId,
                settings.FlowId,
                settings.ParameterFile,
                settings.SeparateCode ?? string.Empty);

            var type = "pdf";
            var request = new ScanToFolderRequest
                              {
                                  folder_parameters = EpsonHelper.ParseFtpSettings(ftp),
                                  file_parameters = new FileParameters
                                                        {
                                                            file_header_name = job,
                                                            format = type,
                                                            compression_ratio = CompressionRatio.middle,
                                                        },
                                  scan_parameters = EpsonHelper.ParseSettings(settings)
                              };

            // The density comes from the device property "density" and is -4 when that property is
            // not set.
            request.scan_parameters.density = this.Device.GetProperty("density", -4);
            var response = this.ExecuteRequest<JobResponse>("scan/tofolder?access_token={0}", request);

            // The scan counts as started only when the device returns a positive job id and no
            // error.
            return response.job_id > 0 && response.error == Error.none;
        }

        #region Direct API calls

        public ErrorResponse Configure(Config configuration)
        {
            var path = "configure";

            if (!string.IsNullOrEmpty(this.Device.DevicePassword))
            {
                // The admin password is escaped so that characters such as & or = cannot break the
                // query string.
                path += "?admin_password=" + Uri.EscapeDataString(this.Device.DevicePassword);
            }

            return this.ExecuteRequest<ErrorResponse>(path, configuration);
        }

        public Config GetConfig(bool useAccessToken = true)
        {
            // Without a token, the admin password becomes the first query parameter:
            // getconfig?admin_password=..., and with a token it is
            // getconfig?access_token={0}&admin_password=... .
            var path = "getconfig" + (useAccessToken ? "?access_token={0}" : string.Empty);
            if (!string.IsNullOrEmpty(Device.DevicePassword))
            {
                path += (useAccessToken ? "&" : "?") + "admin_password=" + Uri.EscapeDataString(Device.DevicePassword);
            }

            return this.ExecuteRequest<Config>(path, new { all = false });
        }

        public CheckForUpdateResponse CheckForUpdate()
        {
            return this.ExecuteRequest<CheckForUpdateResponse>("checkforupdate?access_token={0}", new { });
        }

        public GetDeviceDataResponse GetDeviceData(GetDeviceDataRequest request)
        {
            return this.ExecuteRequest<GetDeviceDataResponse>("getdevicedata?access_token={0}", request);
        }

        public AuthorizeResponse Authorize(AuthenticationHandshake session, bool login = true)
        {
            // The device user is always the fixed "zenmebex" account set by Install, and the
            // single sign-on identity comes from the session user.
            var request = new AuthorizeRequest
            {
                action = login ? AuthorizeAction.login : AuthorizeAction.logout,
                user_id = "zenmebex",
                password = "test",
                sso_user_id = session.User.Login(),
                sso_user_name = session.User.UserName,
                sso_password = string.Empty,
                sso_domain = string.Empty,
                available_functions = session.AccessInfo != null ? session.AccessInfo.ToFunctions() : new[] { Function.com_print },
            };

            return this.ExecuteRequest<AuthorizeResponse>("authorize?access_token={0}", request);
        }

        public ErrorResponse ChangeScreen(Screen screen)
        {
            var display = "native";
            var page = (Device.PreferSsl ? IISHelper.GetSslBinding(Device.Ip) : IISHelper.GetBinding(Device.Ip)).ToUrl(true);
            var language = string.IsNullOrEmpty(Device.Language) ? string.Empty : string.Format("?language={0}", Device.Language);
            page = string.Format("{0}/terminal", page);
            // Native screens stay on the device's own UI with the plain terminal page, and every
            // other screen switches the device browser to a server page.
            if (!screen.IsNative())
            {
                display = "browse";
                switch (screen)
                {
                    case Screen.card_assignment:
                    case Screen.print_all:
                        // Example: card_assignment with Language "en" opens
                        // {binding}/terminal/Authentication/Epson?language=en.
                        page += string.Format("/Authentication/Epson{0}", language);
                        break;
                    case Screen.terminal:
                        page += string.Format("/Authentication{0}", language);
                        break;
                    default:
                        page += language;
                        break;
                }
            }
            else
            {
                page += language;
            }

            return this.ExecuteRequest<ErrorResponse>("changescreen?access_token={0}", new { display, url = page });
        }

        internal void ConfirmScan(bool nextPage)
        {
            // Tells the device whether to scan another page ("yes") or to finish the job ("no");
            // the response is ignored.
            this.ExecuteRequest<ErrorResponse>("scan/nextaction?access_token={0}", new { action = "continuation", value = nextPage ? "yes" : "no" });
        }
        #endregion

        private T ExecuteRequest<T>(string path, object body) where T : ErrorResponse
        {
            // Fills the {0} placeholder with the access code; paths without a placeholder pass
            // through unchanged.
            path = string.Format(path, this.AccessCode());
            var client = new UnsecureRestClient(Url());
            var request = new RestRequest(string.Format("/epsonhello/{0}", path), Method.POST);
            request.JsonSerializer = new NewtonsoftJsonSerializer();
            request.AddJsonBody(body);
            var attempts = 0;
            IRestResponse response = null;
            // Makes at most 5 attempts and retries while there is no response, the response did
            // not complete or its body is empty.
            while (attempts < 5 && (response == null || response.ResponseStatus != ResponseStatus.Completed || string.IsNullOrEmpty(response.Content)))
            {
                // The wait grows linearly: 0, 1, 2, 3 and then 4 seconds before the attempts, or
                // at most 10 seconds of waiting in total.
                System.Threading.Thread.Sleep(attempts * 1000);
                response = client.Execute(request);
                attempts++;
            }

            // Transport failures throw, while an error reported inside the JSON body is left for
            // the caller to check through its error field.
            if (response.ResponseStatus != ResponseStatus.Completed)
            {
                throw new Exception(string.Format("Error during communication with device: {0}", response.ErrorMessage));
            }

            try
            {
                var result = JsonConvert.DeserializeObject<T>(response.Content);
                return result;
            }
            catch (Exception)
            {
                // When the body cannot be parsed, the method logs the raw content and returns
                // null, so callers receive null instead of an exception.
                _log.Error("Cannot process data: " + response.Content);
                return null;
            }
        }
    }
}
