/*
 * Shows and refreshes the monitored state of devices. Index and Detail read stored DeviceCondition
 * records: Index filters active devices by optional substring criteria, and Detail turns the
 * stored JSON Condition into an MfpStatus. Refresh and Check hand conditions, together with all
 * notifications, to a MonitoringPool and wait for it; each finished condition is saved through the
 * OnMonitoringFinished handler. Check has no role attribute and does its work only on the cluster
 * master node.
 */
using System.Web.Mvc;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Dto;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Enums;
using ZenmeBex.Web.Helpers;
using ZenmeBex.Web.Models;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;
using ZenmeBex.Web.License;
using ZenmeBex.Contracts.Configuration;

namespace ZenmeBex.Web.Controllers
{
    public class DeviceMonitoringController : BaseController
    {
        private IDeviceConditionRepository DeviceConditionRepo { get; set; }
        private IDeviceRepository DeviceRepo { get; set; }
        private IDeviceMonitorNotificationRepository NotificationRepo { get; set; }
        private Config Config { get; set; }

        public LicenseInfo License { get; set; }

        public DeviceMonitoringController(IDeviceConditionRepository deviceConditionRepo,
            IDeviceRepository deviceRepo,
            IDeviceMonitorNotificationRepository notificationRepo,
            Config config,
            LicenseInfo license)
        {
            DeviceConditionRepo = deviceConditionRepo;
            DeviceRepo = deviceRepo;
            NotificationRepo = notificationRepo;
            Config = config;
            License = license;
        }

        [Authorize(Roles = "Admin")]
        public ActionResult Index(DeviceMonitoringViewModel model)
        {
            // The filters combine as AND, and each applies only when its field is non-empty. For
            // example, Name "lab" with Ip "10.0" keeps devices whose name contains "lab" and whose
            // IP contains "10.0".
            var condition = DeviceConditionRepo.All().Where(e => e.Device.Active);
            if(!string.IsNullOrEmpty(model.Name))
            {
                condition = condition.Where(e => e.Device.Name.Contains(model.Name));
            }

            if(!string.IsNullOrEmpty(model.DeviceModel))
            {
                condition = condition.Where(e => e.Device.Model.Contains(model.DeviceModel));
            }

            if(!string.IsNullOrEmpty(model.Location))
            {
                condition = condition.Where(e => e.Device.Location.Contains(model.Location));
            }

            if(!string.IsNullOrEmpty(model.Ip))
            {
                condition = condition.Where(e => e.Device.Ip.Contains(model.Ip));
            }

            model.Devices = condition.OrderBy(e => e.Device.Name).ToList();

            return View(model);
        }

        [Authorize(Roles = "Admin")]
        public ActionResult Detail(long id)
        {
            var condition = DeviceConditionRepo.All().FirstOrDefault(e => e.Id == id);

            // SnmpStatus is filled only when a condition exists and has stored JSON. An unknown id
            // passes null to the view.
            if(condition != null && !string.IsNullOrEmpty(condition.Condition))
            {
                condition.SnmpStatus = JsonConvert.DeserializeObject<MfpStatus>(condition.Condition);
            }

            return View(condition);
        }

        [Authorize(Roles = "Admin")]
        public ActionResult Refresh(long id)
        {
            // The id is first matched as a condition id. If no condition with an active device
            // matches, a device with that same Id is loaded with its SnmpConfig and wrapped in a
            // new, unsaved condition.
            var condition = DeviceConditionRepo.All(e => e.Device.SnmpConfig).FirstOrDefault(e => e.Device.Active && e.Id == id);

            if(condition == null)
            {
                Device device = DeviceRepo.All(true, e => e.SnmpConfig).FirstOrDefault(e => e.Id == id);
                condition = new DeviceCondition { Device = device };
            }

            MonitoringPool pool = new MonitoringPool(Config);
            // The handler saves the monitored result and replaces the local condition, so the
            // partial view renders the fresh state rather than the input.
            pool.OnMonitoringFinished += (e =>
            {
                DeviceConditionRepo.Update(e);
                condition = e;
            });

            List<DeviceMonitorNotification> notifications = NotificationRepo.All().ToList();

            pool.Add(condition,notifications);
            // The view is built after Wait returns, so it shows whatever condition the handler
            // last assigned.
            pool.Wait();
            return View("_Condition", condition);
        }

        public ActionResult Check()
        {
            // Non-master nodes return only a message and poll nothing.
            if (!ClusterNodeHelper.IsMaster())
            {
                return Json(new { Message = "Node is not a master" }, JsonRequestBehavior.AllowGet);
            }
            List<DeviceCondition> condition = DeviceConditionRepo.All().Where(e => e.Device.Active).ToList();

            // Polled devices are active, not of the NetworkDevice vendor, and loaded with their
            // SnmpConfig.
            var devices = DeviceRepo.All(true, e => e.SnmpConfig).Where(e => e.Active && e.Vendor != Vendors.NetworkDevice).ToList();

            List<DeviceMonitorNotification> notifications = NotificationRepo.All().ToList();

            MonitoringPool pool = new MonitoringPool(Config);

            // The lock makes completion handlers call Update one at a time, so simultaneous
            // completions do not use the repository together.
            var locker = new object();
            pool.OnMonitoringFinished += (e =>
            {
                lock(locker)
                {
                    DeviceConditionRepo.Update(e);
                }
            });

            foreach(var device in devices)
            {
                // A device with no stored condition gets a new one, so every selected device is
                // polled.
                var conditionDevice = condition.FirstOrDefault(e => e.Device == device);

                if(conditionDevice == null)
                {
                    conditionDevice = new DeviceCondition();
                    conditionDevice.Device = device;
                }

                var deviceCondition = conditionDevice;
                pool.Add(deviceCondition, notifications);
            }

            pool.Wait();

            return Json(new { Message = "OK" }, JsonRequestBehavior.AllowGet);
        }
    }
}
