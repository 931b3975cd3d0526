using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Web.Hosting;
using System.Web.Mvc;
using Newtonsoft.Json.Linq;
using Xunit;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Enums;
using ZenmeBex.Dao;
using ZenmeBex.Web.Controllers;
using ZenmeBex.Web.Helpers;
using ZenmeBex.Web.License;
using ZenmeBex.Web.Models;

namespace ZenmeBex.Tests.Web
{
    /// <summary>
    /// The device pages' controller (Controllers/DeviceController) on the seeded database, with
    /// the layer DeviceLayerFactory picks; an Epson device is played on loopback.
    /// </summary>
    [Collection("Database")]
    public class DeviceControllerTests : IDisposable
    {
        private readonly string _config = Environment.GetEnvironmentVariable("ZENMEBEX_APPLICATIONHOST_CONFIG");
        private readonly string _siteName = HostingEnvironment.SiteName;
        private readonly ZenmeBexDbContext _db = new ZenmeBexDbContext();
        private readonly List<Device> _devices = new List<Device>();

        public DeviceControllerTests()
        {
            // The server's own http binding, as IIS gives it (see RestDeviceLayerTests).
            var config = Path.Combine(Path.GetTempPath(), "zenmebex-device-applicationHost.config");
            File.WriteAllText(config, "<system.applicationHost><sites><site><bindings><binding protocol=\"http\" bindingInformation=\"*:8016:\" />" +
                "</bindings></site></sites></system.applicationHost>");
            Environment.SetEnvironmentVariable("ZENMEBEX_APPLICATIONHOST_CONFIG", config);
            SetSiteName("Default Web Site");
            IISHelper.GetBinding("127.0.0.1");
        }

        public void Dispose()
        {
            _devices.ForEach(e => e.Active = false);
            _db.SaveChanges();
            _db.Dispose();
            Environment.SetEnvironmentVariable("ZENMEBEX_APPLICATIONHOST_CONFIG", _config);
            SetSiteName(_siteName);
            typeof(IISHelper).GetField("_nodeBinding", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, BindingHelper.Empty);
        }

        private static void SetSiteName(string name)
        {
            typeof(HostingEnvironment).GetProperty("SiteName").GetSetMethod(true).Invoke(null, new object[] { name });
        }

        /// <summary>
        /// The controller as the web application builds it; no licence file, so the application
        /// licenses no device.
        /// </summary>
        private DeviceController Controller(string action)
        {
            var controller = new DeviceController(new DeviceRepository(_db), new PriceListRepository(_db), new SnmpConfigRepository(_db),
                new UserRepository(_db), new TagRepository(_db), new EventLogRepository(_db), new LicenseInfo());
            ControllerContextFactory.Attach(controller, "http://localhost/Device/" + action, "Device", action);
            return controller;
        }

        private Device AddDevice(string ip, MfpLicense license)
        {
            // The licence an administrator gave the device.
            var device = new Device { Name = "Epson " + ip, Ip = ip, Vendor = Vendors.Epson, Location = "Office", Active = true, License = license,
                SnmpConfig = _db.SnmpConfigs.Find(1L), Resolution = ScreenResolution.R800x480 };
            new DeviceRepository(_db).Update(device);
            _devices.Add(device);
            return device;
        }

        private static JObject Json(ActionResult result)
        {
            return JObject.FromObject(Assert.IsType<JsonResult>(result).Data);
        }

        [Fact]
        public void InstallAndStatusOfALicensedEpsonGoThroughItsLayer()
        {
            var device = AddDevice("127.0.0.1:18550", MfpLicense.Full);
            using (var epson = new FakeEpson("127.0.0.1:18550"))
            {
                var install = Json(Controller("Install").Install(device.Id));
                Assert.True((bool)install["result"], (string)install["msg"]);

                var settings = epson.Config["OpenPlatformSettings"]["ServerConnection"]["ServerSettings"][0];
                Assert.Equal("http://127.0.0.1:8016/api/epson", (string)settings["NotificationURL"]);
                // The layer's updates are stored, and the installation is logged as done.
                _db.Entry(device).Reload();
                Assert.Equal((string)settings["AccessToken"], device.Config);
                Assert.Equal("41", device.DeviceLogin);
                var events = _db.EventLogs.Where(e => e.Device.Id == device.Id && e.Source == EventSource.Install).Select(e => e.Level).ToArray();
                Assert.Equal(new[] { EventLevel.Info, EventLevel.Success }, events);

                Assert.True((bool)Json(Controller("Status").Status(device.Id))["result"]);
                epson.Token = "another";
                Assert.False((bool)Json(Controller("Status").Status(device.Id))["result"]);
            }
        }

        [Fact]
        public void AnUnlicensedDeviceIsNotContacted()
        {
            var device = AddDevice("127.0.0.1:18551", MfpLicense.NoLicense);
            using (var epson = new FakeEpson("127.0.0.1:18551"))
            {
                // The factory gives it the NullLayer, which reports it fine; installing is refused.
                Assert.True((bool)Json(Controller("Status").Status(device.Id))["result"]);
                Assert.False((bool)Json(Controller("Install").Install(device.Id))["result"]);

                Assert.Empty(epson.Calls);
            }
        }

        [Fact]
        public void NoDeviceIsLicensedBeyondTheLicence()
        {
            var device = AddDevice("127.0.0.1:18552", MfpLicense.NoLicense);

            var set = Json(Controller("SetMultipleLicenses").SetMultipleLicenses(new[] { device.Id }, MfpLicense.Full));
            var create = Json(Controller("Create").Create(new DeviceEditViewModel { Device = new Device { Name = "New", Ip = "127.0.0.1:18553", License = MfpLicense.NetworkDevice } }));

            Assert.False((bool)set["success"]);
            Assert.False((bool)create["result"]);
            _db.Entry(device).Reload();
            Assert.Equal(MfpLicense.NoLicense, device.License);
            Assert.False(_db.Devices.Any(e => e.Ip == "127.0.0.1:18553"));
            Assert.Equal(0, (int)JObject.FromObject(((JsonResult)Controller("GetAvailableLicenses").GetAvailableLicenses()).Data)[MfpLicense.Full.ToString()]);
        }

        [Fact]
        public void TheModelAndSerialNumberOfANewDeviceAreReadOverSnmp()
        {
            // Starts snmpd with the test printer when it does not answer.
            new DeviceMonitoringTests();

            Assert.Equal("ZB LaserJet 500", Assert.IsType<JsonResult>(Controller("Model").Model("127.0.0.1", 1)).Data);
            Assert.Equal("ZB0123456789", Assert.IsType<JsonResult>(Controller("Sn").Sn("127.0.0.1", 1)).Data);
        }

        /// <summary>
        /// An Epson device's API (POST /epsonhello/{api}) as far as installing and status use it.
        /// </summary>
        private sealed class FakeEpson : IDisposable
        {
            private readonly HttpListener _listener = new HttpListener();

            public readonly List<string> Calls = new List<string>();

            public JObject Config = JObject.Parse("{'AccessControlSettings':{'AccessControlBasic':0,'AccessControlUserSetting':[]}}");

            public string Token;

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
                        Calls.Add(api);
                        var token = context.Request.QueryString["access_token"];
                        var answer = token != null && token != Token ? "{\"error\":\"invalid_access_token\"}"
                            : api == "getconfig" ? Config.ToString()
                            : api == "getdevicedata" ? "{\"job_log\":[{\"sequential_number\":41,\"job_type\":\"copy\",\"state\":\"done\"}]}"
                            : "{\"error\":\"none\"}";
                        if (api == "configure")
                        {
                            Config = JObject.Parse(body);
                            Token = (string)Config["OpenPlatformSettings"]["ServerConnection"]["ServerSettings"][0]["AccessToken"];
                        }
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
        }
    }
}
