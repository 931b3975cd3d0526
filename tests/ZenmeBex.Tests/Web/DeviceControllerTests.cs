/*
 * Runs DeviceController on the seeded database with the device layer that DeviceLayerFactory
 * picks, using RestDeviceLayerTests.FakeEpson to play an Epson on loopback ports. The constructor
 * writes an applicationHost file with an http binding on port 8016 and sets
 * HostingEnvironment.SiteName, so that IISHelper can resolve the server URLs the layer sends to
 * the device. Dispose undoes these steps, deactivates every device the test added, and clears
 * IISHelper's cached binding. Controller(action) gives each call a fresh request context on the
 * shared database context.
 */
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
        /// <summary>
        /// Kept so Dispose can restore the original site name.
        /// </summary>
        private readonly string _siteName = HostingEnvironment.SiteName;
        private readonly ZenmeBexDbContext _db = new ZenmeBexDbContext();
        private readonly List<Device> _devices = new List<Device>();

        public DeviceControllerTests()
        {
            // The server's own http binding, as IIS gives it (see RestDeviceLayerTests).
            File.WriteAllText(RestDeviceLayerTests.ApplicationHostConfig, "<system.applicationHost><sites><site><bindings><binding protocol=\"http\" bindingInformation=\"*:8016:\" />" +
                "</bindings></site></sites></system.applicationHost>");
            // The file and the site name must be in place before GetBinding runs; Dispose later
            // resets the static field _nodeBinding that holds the result.
            SetSiteName("Default Web Site");
            IISHelper.GetBinding("127.0.0.1");
        }

        public void Dispose()
        {
            // Devices are deactivated rather than deleted, so that code polling active devices
            // skips them.
            _devices.ForEach(e => e.Active = false);
            _db.SaveChanges();
            _db.Dispose();
            File.Delete(RestDeviceLayerTests.ApplicationHostConfig);
            SetSiteName(_siteName);
            // Resets IISHelper's static binding through reflection so that a later test resolves
            // it afresh.
            typeof(IISHelper).GetField("_nodeBinding", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, BindingHelper.Empty);
        }

        private static void SetSiteName(string name)
        {
            // SiteName has a non-public setter, which GetSetMethod(true) returns.
            typeof(HostingEnvironment).GetProperty("SiteName").GetSetMethod(true).Invoke(null, new object[] { name });
        }

        /// <summary>
        /// The controller as the web application builds it; no licence file, so the application
        /// licenses no device.
        /// </summary>
        private DeviceController Controller(string action)
        {
            // Each call builds a new controller on the shared context with a new LicenseInfo.
            var controller = new DeviceController(new DeviceRepository(_db), new PriceListRepository(_db), new SnmpConfigRepository(_db),
                new UserRepository(_db), new TagRepository(_db), new EventLogRepository(_db), new LicenseInfo());
            ControllerContextFactory.Attach(controller, "http://localhost/Device/" + action, "Device", action);
            return controller;
        }

        /// <summary>
        /// The ip includes a port, so each test's fake Epson listens on a port of its own.
        /// </summary>
        private Device AddDevice(string ip, MfpLicense license)
        {
            // The licence an administrator gave the device.
            var device = new Device { Name = "Epson " + ip, Ip = ip, Vendor = Vendors.Epson, Location = "Office", Active = true, License = license,
                SnmpConfig = _db.SnmpConfigs.Find(1L), Language = "en", Resolution = ScreenResolution.Display1280_768 };
            // The device is saved through the repository with the licence as given, bypassing the
            // controller's licence checks.
            new DeviceRepository(_db).Update(device);
            _devices.Add(device);
            return device;
        }

        private static JObject Json(ActionResult result)
        {
            // The anonymous JSON data becomes a JObject so that its fields can be read by name.
            return JObject.FromObject(Assert.IsType<JsonResult>(result).Data);
        }

        [Fact]
        public void InstallAndStatusOfALicensedEpsonGoThroughItsLayer()
        {
            var device = AddDevice("127.0.0.1:18550", MfpLicense.Full);
            using (var epson = new RestDeviceLayerTests.FakeEpson("127.0.0.1:18550"))
            {
                var install = Json(Controller("Install").Install(device.Id));
                Assert.True((bool)install["result"], (string)install["msg"]);

                // Config is the configuration body the fake received.
                var sent = epson.Config;
                Assert.Equal(3, (int)sent["AccessControlSettings"]["AccessControlBasic"]);
                var user = sent["AccessControlSettings"]["AccessControlUserSetting"][0];
                Assert.Equal("zenmebex", (string)user["UserName"]);
                Assert.Equal(new[] { "copy", "color_print", "scan", "mem_print", "com_print" }, user["FuncControlFlag"].Select(e => (string)e).ToArray());
                var settings = sent["OpenPlatformSettings"]["ServerConnection"]["ServerSettings"][0];
                Assert.Equal("http://127.0.0.1:8016/terminal/Authentication/Epson?language=en", (string)settings["InitialWebPageURL"]);
                Assert.Equal("http://127.0.0.1:8016/api/epson", (string)settings["NotificationURL"]);
                Assert.Equal("http://127.0.0.1:8016/terminal?language=en", (string)settings["RepresentativeWebPageURL"]);
                // The layer's updates are stored (the server's token, the job log position and the
                // panel size the device reports), and the installation is logged as done.
                _db.Entry(device).Reload();
                // After the reload, the device's Config holds the access token that the layer sent
                // in the server settings.
                Assert.Equal((string)settings["AccessToken"], device.Config);
                // The device did not know the server's token yet: the layer asked again without it.
                Assert.Equal(new[] { "getconfig?access_token=" + device.Config, "getconfig", "configure", "getdevicedata?access_token=" + device.Config, "getdevicedata?access_token=" + device.Config },
                    epson.Calls.Select(e => e.Key).ToArray());
                // The fourth call's body asks the device for its job_log section.
                Assert.Equal("job_log", (string)JObject.Parse(epson.Calls[3].Value)["section"][0]);
                Assert.Equal("41", device.DeviceLogin);
                Assert.Equal(ScreenResolution.R800x480, device.Resolution);
                // Install events for this device come in order: Info first, then Success.
                var events = _db.EventLogs.Where(e => e.Device.Id == device.Id && e.Source == EventSource.Install).Select(e => e.Level).ToArray();
                Assert.Equal(new[] { EventLevel.Info, EventLevel.Success }, events);

                Assert.True((bool)Json(Controller("Status").Status(device.Id))["result"]);
                // With a different token on the fake, the next status check fails.
                epson.Token = "another";
                Assert.False((bool)Json(Controller("Status").Status(device.Id))["result"]);
            }
        }

        [Fact]
        public void AnUnlicensedDeviceIsNotContacted()
        {
            // A fake still listens here, so any contact would show up in its Calls.
            var device = AddDevice("127.0.0.1:18551", MfpLicense.NoLicense);
            using (var epson = new RestDeviceLayerTests.FakeEpson("127.0.0.1:18551"))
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

            // LicenseInfo without a licence file has no Full licences to give out.
            var set = Json(Controller("SetMultipleLicenses").SetMultipleLicenses(new[] { device.Id }, MfpLicense.Full));
            // A new device that asks for a NetworkDevice licence is refused as well and never
            // stored.
            var create = Json(Controller("Create").Create(new DeviceEditViewModel { Device = new Device { Name = "New", Ip = "127.0.0.1:18553", License = MfpLicense.NetworkDevice } }));

            Assert.False((bool)set["success"]);
            Assert.False((bool)create["result"]);
            _db.Entry(device).Reload();
            Assert.Equal(MfpLicense.NoLicense, device.License);
            Assert.False(_db.Devices.Any(e => e.Ip == "127.0.0.1:18553"));
            // The available count is keyed by the enum name, and Full shows zero.
            Assert.Equal(0, (int)JObject.FromObject(((JsonResult)Controller("GetAvailableLicenses").GetAvailableLicenses()).Data)[MfpLicense.Full.ToString()]);
        }

        [Fact]
        public void TheModelAndSerialNumberOfANewDeviceAreReadOverSnmp()
        {
            // Starts snmpd with the test printer when it does not answer.
            new DeviceMonitoringTests();

            // The answers come from the test printer served by snmpd; the Data of each JsonResult
            // is the plain string.
            Assert.Equal("ZB LaserJet 500", Assert.IsType<JsonResult>(Controller("Model").Model("127.0.0.1", 1)).Data);
            Assert.Equal("ZB0123456789", Assert.IsType<JsonResult>(Controller("Sn").Sn("127.0.0.1", 1)).Data);
        }
    }
}
