using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json.Linq;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Ipp
{
    /// <summary>
    /// Reads the job log of a Fiery print server over its web API: a sign-in with the device's
    /// login, then the accounting entries from the last id read on (kept in the device's
    /// SerialNumber by the checker).
    /// </summary>
    public class FieryLoader
    {
        private const string BaseUrl = "http{1}://{0}/live/api/v5/{2}"; //0 = host; 1 = empty/s for ssl; 2 = action

        private readonly Device _device;
        private readonly CookieContainer _cookies = new CookieContainer();
        private string _lastId;

        public FieryLoader(Device device)
        {
            _device = device;
            _lastId = string.IsNullOrEmpty(device.SerialNumber) ? "0" : device.SerialNumber;
        }

        public void SetLastId(string id)
        {
            _lastId = id;
        }

        public string LoadAccounting()
        {
            var login = new JObject { ["username"] = _device.DeviceLogin, ["password"] = _device.DevicePassword };
            Request("login", "POST", login.ToString());
            return Request($"accounting?id_from={_lastId}", "GET", null);
        }

        private string Request(string action, string method, string body)
        {
            var request = (HttpWebRequest)WebRequest.Create(string.Format(BaseUrl, _device.Ip, _device.PreferSsl ? "s" : string.Empty, action));
            request.Method = method;
            request.CookieContainer = _cookies;
            request.ServerCertificateValidationCallback = delegate { return true; };
            if (body != null)
            {
                var bytes = Encoding.UTF8.GetBytes(body);
                request.ContentType = "application/json";
                using (var stream = request.GetRequestStream())
                {
                    stream.Write(bytes, 0, bytes.Length);
                }
            }
            using (var response = request.GetResponse())
            {
                return new StreamReader(response.GetResponseStream()).ReadToEnd().Trim();
            }
        }
    }
}
