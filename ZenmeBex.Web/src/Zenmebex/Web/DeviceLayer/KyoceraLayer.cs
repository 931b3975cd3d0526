/*
 * Controls a Kyocera terminal application through REST calls over plain HTTP to port 8080 of the
 * device IP. Install posts the terminal configuration, and StartScan posts a scan job with its
 * settings mapped to numeric codes. MonitorScanJob polls that job by id until it stops. Remote
 * login, status and uninstall do not contact the device and return fixed values, and Update is
 * never raised here.
 */
using System;
using ZenmeBex.Contracts.Entities;
using i18n;
using RestSharp;
using System.Net;
using Newtonsoft.Json;
using ZenmeBex.Web.Helpers;
using System.Threading;
using NLog;

namespace ZenmeBex.Web.DeviceLayer
{
    class KyoceraLayer : IDeviceLayer
    {
        private Device _device;
        private UnsecureRestClient _client;
        private Logger _log = LogManager.GetCurrentClassLogger();

        public KyoceraLayer(Device device)
        {
            _device = device;
            _client = new UnsecureRestClient($"http://{_device.Ip}:8080");
        }
        public event UpdateHandler Update;
        public bool Install(I18NSession session)
        {
            var request = new RestRequest("KyoceraTerminal/Conf", Method.POST);
            // apiURL is this server's SSL binding for the device IP, turned into a URL.
            // Authentication is required only for the link method, and the device IP also serves
            // as the terminal name.
            request.AddJsonBody(new
            {
                apiURL = IISHelper.GetSslBinding(_device.Ip).ToUrl(true),
                requiredAuthentication = _device.AuthenticationMethod == AuthenticationMethods.Link,
                language = _device.Language,
                name = _device.Ip
            });

            var executed = _client.Execute(request);

            // Any status other than 200 reports the install as failed.
            return executed.StatusCode == HttpStatusCode.OK;
        }

        public ScanExecutionResult StartScan(ZenmeBex.Web.Helpers.ScanSettings settings, ZenmeBex.Contracts.Entities.Format format)
        {
            var request = new RestRequest("KyoceraTerminal/Scan", Method.POST);
            request.AddJsonBody(new
            {
                color = ParseColor(settings.Colority),
                paperSize = ParseFormat(settings.MediaSize),
                resolution = ParseResolution(settings.Resolution),
                duplex = ParsePlex(settings.Sides),
                format = ParseFileFormat(format),
                emailSubject = settings.SeparateCode
            });

            var response = _client.Execute(request);

            if (response.StatusCode != HttpStatusCode.OK)
            {
                // A non-200 response becomes an error result carrying RestSharp's ErrorMessage.
                return new ErrorScanExecutionResult(response.ErrorMessage);
            }

            var result = JsonConvert.DeserializeObject<KyoceraScanExecutionResult>(response.Content);
            return result;
        }

        /// <summary>
        /// Blocks the calling thread and polls every 500 ms. After each poll the callback gets true
        /// while the job state is "running". It gets a final false once the state changes or a
        /// request returns anything but 200, which also ends the loop.
        /// </summary>
        public void MonitorScanJob(string scanId, Action<bool> callback)
        {
            var isRunning = true;
            while(isRunning)
            {
                Thread.Sleep(500);
                var statusRequest = new RestRequest($"KyoceraTerminal/Scan/{scanId}", Method.GET);
                var status = _client.Execute(statusRequest);
                if(status.StatusCode == HttpStatusCode.OK)
                {
                    isRunning = JsonConvert.DeserializeObject<KyoceraScanExecutionResult>(status.Content).State == "running";
                }
                else
                {
                    isRunning = false;
                }
                callback(isRunning);
            }
        }

        /// <summary>
        /// Jpg maps to 1, Tiff to 2, and every other format to 3.
        /// </summary>
        private int ParseFileFormat(Format format)
        {
            switch(format)
            {
                case Format.Jpg:
                    return 1;
                case Format.Tiff:
                    return 2;
                default:
                    return 3;
            }
        }

        /// <summary>
        /// Returns a boxed int. Anything but "duplex", including null, maps to 1.
        /// </summary>
        private object ParsePlex(string sides)
        {
            switch (sides)
            {
                case "simplex":
                    return 1;
                case "duplex":
                    return 2;
                default:
                    return 1;
            }
        }

        /// <summary>
        /// Buckets a DPI value by lower bound: 600 and up gives 6, 400 gives 5, 300 gives 4, 200
        /// gives 3, 100 gives 2 and anything below gives 1. For example "250" gives 3, and
        /// unparsable input also gives 3.
        /// </summary>
        private int ParseResolution(string input)
        {
            int res;
            if (int.TryParse(input, out res))
            {
                if (res >= 600)
                {
                    res = 6;
                }
                else if (res >= 400)
                {
                    res = 5;
                }
                else if (res >= 300)
                {
                    res = 4;
                }
                else if (res >= 200)
                {
                    res = 3;
                }
                else if (res >= 100)
                {
                    res = 2;
                }
                else
                {
                    res = 1;
                }
            }
            else
            {
                res = 3;
            }

            return res;
        }

        private int ParseFormat(string mediaSize)
        {
            // A4 and A4R share code 4. Unknown sizes fall back to 11, the same code as Auto.
            switch (mediaSize)
            {
                case "Auto":
                    // detect
                    return 11;
                case "A3":
                    return 3;
                case "A4":
                case "A4R":
                    return 4;
                default:
                    return 11;
            }
        }

        private int ParseColor(string input)
        {
            // Unknown colour modes fall back to 4, the same code as auto.
            switch (input)
            {
                case "auto": return 4;
                case "one": return 2;
                case "bw": return 3;
                case "full": return 1;
                default: return 4;
            }
        }

        /// <summary>
        /// Remote login and logout report false here, while Status and Uninstall report success
        /// without any request to the device.
        /// </summary>
        public bool RemoteLogin(AuthenticationHandshake session)
        {
            return false;
        }

        public bool RemoteLogout(AuthenticationHandshake session)
        {
            return false;
        }

        public bool Status()
        {
            return true;
        }

        public bool Uninstall()
        {
            return true;
        }
    }
}
