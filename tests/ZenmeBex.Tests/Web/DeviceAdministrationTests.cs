/*
 * Drives the administration controllers for devices, tags, SNMP configurations, JBA OnBox entries
 * and monitoring notifications as the seeded administrator through ControllerContextFactory.Admin,
 * which also derives the route values from the "Controller/Action" path. A single context per test
 * instance serves most controllers and is disposed at the end. Some steps use a fresh context to
 * stand for a separate request. A random eight-character tag prefixes the names this class
 * creates, so each test can find its own rows among those other tests left in the shared database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using Xunit;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Enums;
using ZenmeBex.Dao;
using ZenmeBex.Web.Controllers;
using ZenmeBex.Web.License;
using ZenmeBex.Web.Models;
using static ZenmeBex.Tests.Web.ControllerContextFactory;

namespace ZenmeBex.Tests.Web
{
    /// <summary>
    /// The administration's device pages: devices and their tags, SNMP configurations, JBA
    /// OnBox entries and monitoring notifications, as the administrator (no licence file, so
    /// devices get no licence).
    /// </summary>
    [Collection("Database")]
    public class DeviceAdministrationTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own context and its own
        /// tag.
        /// </summary>
        private readonly ZenmeBexDbContext _db = new ZenmeBexDbContext();
        /// <summary>
        /// The "N" format writes the GUID as 32 hex digits without dashes; the first eight form the
        /// tag.
        /// </summary>
        private readonly string _tag = Guid.NewGuid().ToString("N").Substring(0, 8);

        public void Dispose()
        {
            _db.Dispose();
        }

        /// <summary>
        /// The action becomes the path segment after "Device/"; passing a context plays a request
        /// of its own, otherwise the shared context is used.
        /// </summary>
        private DeviceController Devices(string action, ZenmeBexDbContext db = null)
        {
            db = db ?? _db;
            return Admin(new DeviceController(new DeviceRepository(db), new PriceListRepository(db), new SnmpConfigRepository(db),
                new UserRepository(db), new TagRepository(db), new EventLogRepository(db), new LicenseInfo()), "Device/" + action);
        }

        private Device Create(Vendors vendor, string ip, params long[] tags)
        {
            // The seeded price list and SNMP configuration with Id 1 are referenced through stub
            // entities that carry only their Id.
            var device = new Device { Name = _tag + vendor, Ip = ip, Vendor = vendor, License = MfpLicense.NoLicense, PriceList = new PriceList { Id = 1 }, SnmpConfig = new SnmpConfig { Id = 1 } };
            // The JSON answer's text must show result = True; the device object itself is returned
            // so the caller can read its Id afterwards.
            Assert.Contains("result = True", ((JsonResult)Devices("Create").Create(new DeviceEditViewModel { Device = device, SelectedTags = tags })).Data.ToString());
            return device;
        }

        [Fact]
        public void ATagIsCreatedAndSetOnANewEpson()
        {
            // The tag is created in a request of its own, as the tag page is.
            var tags = Admin(new TagController(new TagRepository(new ZenmeBexDbContext())), "Tag/Create");
            tags.Create(new Tag { Name = _tag, Color = "#ff0000" });
            // The shared context finds the tag that the tag controller's own context saved.
            var tag = _db.Tags.Single(e => e.Name == _tag);

            var epson = Create(Vendors.Epson, "127.0.8.1", tag.Id);

            var listed = (IList<Tag>)((ViewResult)tags.Index()).Model;
            // The tag listing carries each tag's devices, and the new Epson must be the tag's only
            // device.
            Assert.Equal(epson.Id, Assert.Single(Assert.Single(listed, e => e.Name == _tag).Devices).Id);
            Assert.Contains(epson.Id, ((DeviceIndexViewModel)((ViewResult)Devices("Index").Index(new DeviceIndexViewModel())).Model).Devices.Select(e => e.Id));
        }

        [Fact]
        public void ALocalPrinterIsEditedOnItsOwnFormWithItsPriceList()
        {
            var local = Create(Vendors.LocalDevice, "127.0.8.2");

            // A request of its own, as the edit page is.
            var edit = (ViewResult)Devices("Edit", new ZenmeBexDbContext()).Edit((int)local.Id);

            // A local device is edited on the EditLocal view rather than the default one.
            Assert.Equal("EditLocal", edit.ViewName);
            Assert.Equal(1L, ((DeviceEditViewModel)edit.Model).Device.PriceList.Id);
        }

        [Fact]
        public void EditingADeviceWithoutAPasswordKeepsItsPassword()
        {
            var device = Create(Vendors.Epson, "127.0.8.4");
            device.DevicePassword = "secret";
            // The password is stored directly on the entity, outside any controller, before the
            // edit.
            _db.SaveChanges();
            // The form posts the password field empty.
            var form = new System.Collections.Specialized.NameValueCollection { { "Device.Name", device.Name }, { "Device.Ip", device.Ip }, { "Device.DevicePassword", "" } };

            // The form goes into the request body and the value provider, so UpdateModel sees an
            // empty password field; the view model's device carries no password at all.
            Admin(new DeviceController(new DeviceRepository(_db), new PriceListRepository(_db), new SnmpConfigRepository(_db), new UserRepository(_db), new TagRepository(_db),
                new EventLogRepository(_db), new LicenseInfo()), "Device/Edit", form).Edit(device.Id, new DeviceEditViewModel { Device = new Device { Name = device.Name, Ip = device.Ip, License = MfpLicense.NoLicense, PriceList = new PriceList { Id = 1 }, SnmpConfig = new SnmpConfig { Id = 1 } } });

            // A fresh context reads the stored row instead of the shared context's tracked entity.
            Assert.Equal("secret", new ZenmeBexDbContext().Devices.Find(device.Id).DevicePassword);
        }

        [Fact]
        public void AnSnmpConfigurationIsCreatedAndDuplicatedAndDeletedOnlyWhenNoDeviceUsesIt()
        {
            var repo = new SnmpConfigRepository(_db);
            Admin(new SnmpConfigController(repo, new DeviceRepository(_db)), "SnmpConfig/Create").Create(new SnmpConfig { Name = _tag, Version = SnmpVersions.v3, SecurityName = "zb" });
            var id = _db.SnmpConfigs.Single(e => e.Name == _tag).Id;

            var copy = (ViewResult)Admin(new SnmpConfigController(repo, new DeviceRepository(_db)), "SnmpConfig/Duplicate").Duplicate(id);

            Assert.Equal("Create", copy.ViewName);
            // Duplicate saves nothing; it returns the Create view with a copy whose name gets "
            // (copy)" appended and whose other fields, such as SecurityName, are kept.
            Assert.Equal(_tag + " (copy)", ((SnmpConfig)copy.Model).Name);
            Assert.Equal("zb", ((SnmpConfig)copy.Model).SecurityName);

            var device = new Device { Name = "Snmp " + _tag, Ip = "127.0.8.5", Vendor = Vendors.NetworkDevice, SnmpConfig = _db.SnmpConfigs.Find(id) };
            new DeviceRepository(_db).Update(device);
            var delete = Admin(new SnmpConfigController(repo, new DeviceRepository(_db)), "SnmpConfig/Delete");
            // While one device references the configuration, Delete refuses and reports the number
            // of devices.
            Assert.Contains("still referenced by 1 devices", delete.Delete(id).Data.ToString());
            new DeviceRepository(_db).Delete(device);
            // The device is pointed back at seeded configuration 1 and saved, which removes the
            // last reference, so the second Delete succeeds.
            device.SnmpConfig = _db.SnmpConfigs.Find(1L);
            _db.SaveChanges();
            Assert.Contains("success = True", delete.Delete(id).Data.ToString());
        }

        [Fact]
        public void JbaOnboxEntriesAreListedByDevice()
        {
            var device = new Device { Name = "Xerox onbox " + _tag, Ip = "127.0.8.3", Vendor = Vendors.Xerox };
            // The device is saved together with the OnBox entry that references it, and the entry
            // is tied to seeded group 1.
            _db.JbaOnboxConfigurations.Add(new JbaOnboxConfiguration { Device = device, Group = _db.Groups.Find(1L) });
            _db.SaveChanges();

            // The DeviceName filter is the tag, which is only a part of the device's name.
            var result = (ViewResult)Admin(new JbaOnboxController(new JbaOnboxRepository(_db)), "JbaOnbox/Index").Index(new JbaOnboxListViewModel { DeviceName = _tag });

            Assert.Equal("Everyone", Assert.Single(((JbaOnboxListViewModel)result.Model).List).Group.Name);
        }

        [Fact]
        public void ANotificationIsCreatedWithTheCheckedStates()
        {
            var controller = Admin(new DeviceMonitorNotificationController(new DeviceMonitorNotificationRepository(_db)), "DeviceMonitorNotification/Create");

            controller.Create(new NotificationViewModel { Name = _tag, Recipients = "admin@example.org", StateWarning = true, StateDown = true });

            var stored = _db.DeviceMonitorNotifications.Single(e => e.Name == _tag);
            // The two checked states are stored combined in one value, 2 | 8 = 10.
            Assert.Equal(2 | 8, stored.State);
            Assert.Contains(stored, (IList<DeviceMonitorNotification>)((ViewResult)controller.Index()).Model);
        }
    }
}
