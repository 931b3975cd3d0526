using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Web.Hosting;
using Newtonsoft.Json.Linq;
using Xunit;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Web.DeviceLayer;
using ZenmeBex.Web.Helpers;

namespace ZenmeBex.Tests.Web
{
    /// <summary>
    /// The REST device layers (EpsonLayer, RicohLayer) against a device played on loopback. The
    /// Epson device is reached at the address Device.Ip gives, here with a port of the test; its
    /// installation through DeviceController is in DeviceControllerTests.
    /// </summary>
    public class RestDeviceLayerTests : IDisposable
    {
        private const string EpsonIp = "127.0.0.1:18520";

        /// <summary>
        /// IIS's site bindings, in the file the tests' appSetting Microsoft.Web.Administration.ApplicationHostConfig names.
        /// </summary>
        internal static readonly string ApplicationHostConfig = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "applicationHost.config");

        private readonly string _siteName = HostingEnvironment.SiteName;

        public RestDeviceLayerTests()
        {
            // The server's own bindings, as IIS gives them to the web application: http on 8016 and
            // https on 8443 on any address, in the site a web host names (Mono's host as below). The
            // web application resolves them from a device's address at start (IISHelper.LoadBinding).
            File.WriteAllText(ApplicationHostConfig, "<system.applicationHost><sites><site><bindings><binding protocol=\"http\" bindingInformation=\"*:8016:\" />" +
                "<binding protocol=\"https\" bindingInformation=\"*:8443:\" /></bindings></site></sites></system.applicationHost>");
            SetSiteName("Default Web Site");
            IISHelper.GetBinding("127.0.0.1");
            IISHelper.GetSslBinding("127.0.0.1");
        }

        public void Dispose()
        {
            // IISHelper keeps the bindings for the process: the next test resolves its own.
            File.Delete(ApplicationHostConfig);
            SetSiteName(_siteName);
            foreach (var field in new[] { "_nodeBinding", "_nodeSslBinding" })
            {
                typeof(IISHelper).GetField(field, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, BindingHelper.Empty);
            }
        }

        private static void SetSiteName(string name)
        {
            typeof(HostingEnvironment).GetProperty("SiteName").GetSetMethod(true).Invoke(null, new object[] { name });
        }

        [Fact]
        public void DeviceErrorsAndUnreachableDevicesGiveFalse()
        {
            var device = new Device { Ip = EpsonIp };
            using (var epson = new FakeEpson(EpsonIp))
            {
                var layer = new EpsonLayer(device);
                layer.Update += () => { };
                Assert.True(layer.Install(null));

                // A configuration for another server is no installation of this one.
                var settings = epson.Config["OpenPlatformSettings"]["ServerConnection"]["ServerSettings"][0];
                settings["InitialWebPageURL"] = "http://other-server:8016/terminal/Authentication/Epson";
                settings["NotificationURL"] = "http://other-server:8016/api/epson";
                settings["RepresentativeWebPageURL"] = "http://other-server:8016/terminal";
                Assert.False(layer.Status());

                // The device refuses the configuration, and later the server's token.
                epson.Refuse = "configure";
                Assert.False(layer.Install(null));
                epson.Token = "another";
                Assert.False(layer.Status());
            }

            // Nothing answers at the Ricoh panel's address.
            var ricoh = new RicohLayer(new Device { Ip = "127.0.0.1:18521" });
            ricoh.Update += () => { };
            Assert.False(ricoh.Install(null));
            Assert.False(ricoh.Status());
        }

        /// <summary>
        /// An Epson device's API (POST /epsonhello/{api}) as far as the layer uses it: it keeps the
        /// configuration it is sent and answers getconfig with it when the access token is its own.
        /// </summary>
        internal sealed class FakeEpson : IDisposable
        {
            private readonly HttpListener _listener = new HttpListener();

            public readonly List<KeyValuePair<string, string>> Calls = new List<KeyValuePair<string, string>>();

            public JObject Config = JObject.Parse("{'AccessControlSettings':{'AccessControlBasic':0,'AccessControlUserSetting':[{'UserName':'','Password':'','FuncControlFlag':[]}]}," +
                "'OpenPlatformSettings':{'ServerConnection':{'ServerSettings':[{}]}}}");

            public string Token;

            /// <summary>
            /// The api answered with invalid_access_token.
            /// </summary>
            public string Refuse;

            public FakeEpson(string address)
            {
                _listener.Prefixes.Add("http://" + address + "/epsonhello/");
                _listener.Start();
                new Thread(Listen) { IsBackground = true }.Start();
            }

            public void Dispose()
            {
                _listener.Close();
            }

            private void Listen()
            {
                try
                {
                    while (true)
                    {
                        var context = _listener.GetContext();
                        var body = new StreamReader(context.Request.InputStream).ReadToEnd();
                        var api = context.Request.Url.Segments.Last();
                        Calls.Add(new KeyValuePair<string, string>(api + context.Request.Url.Query, body));
                        var answer = Answer(api, context.Request.QueryString["access_token"], body);
                        var bytes = Encoding.UTF8.GetBytes(answer);
                        context.Response.ContentType = "application/json";
                        context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                        context.Response.Close();
                    }
                }
                catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException || e is InvalidOperationException)
                {
                    // Dispose closed the listener.
                }
            }

            private string Answer(string api, string token, string body)
            {
                if (api == Refuse || (token != null && token != Token))
                {
                    return "{\"error\":\"invalid_access_token\"}";
                }
                switch (api)
                {
                    case "getconfig":
                        return Config.ToString();
                    case "configure":
                        Config = JObject.Parse(body);
                        Token = (string)Config["OpenPlatformSettings"]["ServerConnection"]["ServerSettings"][0]["AccessToken"];
                        return "{\"error\":\"none\"}";
                    case "getdevicedata":
                        return "{\"job_log\":[{\"sequential_number\":40,\"job_type\":\"copy\",\"state\":\"done\"},{\"sequential_number\":41,\"job_type\":\"scan\",\"state\":\"done\"}]," +
                            "\"device_capabilities\":{\"screen_horizontal_pixel\":800,\"screen_vertical_pixel\":480}}";
                    default:
                        return "{}";
                }
            }
        }
    }
}
