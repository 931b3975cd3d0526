/*
 * Handles the admin web pages and JSON endpoints for managing devices: listing, creating, editing,
 * deleting, tagging and licensing them, and installing or uninstalling the software on them. Each
 * action loads devices through the injected repositories, and users in the LocalAdmin role are
 * held to one location taken from their LocalAdmin group. License limits from LicenseInfo are
 * compared with repository counts before a license type is offered or assigned. Installs run
 * either inline or as background tasks; both paths go through the private Install method, which
 * records start and result events that CheckActionsStatus later polls.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Mvc;
using Newtonsoft.Json;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Enums;
using ZenmeBex.Dao;
using ZenmeBex.Web.DeviceLayer;
using ZenmeBex.Web.Helpers;
using ZenmeBex.Web.License;
using ZenmeBex.Web.Models;
using NLog;
using ZenmeBex.Web.DeviceMonitor;
using PagedList;


namespace ZenmeBex.Web.Controllers
{
    /// <summary>
    /// Only Admin and LocalAdmin users reach these actions; LocalAdmin users are further limited to
    /// devices whose Location equals their group description.
    /// </summary>
    [Authorize(Roles = "Admin,LocalAdmin")]
    public class DeviceController : BaseController
    {
        /// <summary>
        /// Device store used for queries, saves, uniqueness checks and per-license counts.
        /// </summary>
        private readonly IDeviceRepository _deviceRepository;
        private readonly IPriceListRepository _priceListRepository;
        private readonly ISnmpConfigRepository _snmpRepo;
        private readonly IUserRepository _userRepository;
        private readonly ITagRepository _tagRepository;
        private readonly IEventLogRepository _eventRepository;
        /// <summary>
        /// Licensed device counts per type (Full, Print, Capture, NetworkDevices), compared against
        /// _deviceRepository.Count for the same type.
        /// </summary>
        private readonly LicenseInfo _license;



        #region Constructors and Class properties.

        public DeviceController(IDeviceRepository deviceRepository, IPriceListRepository priceListRepository, ISnmpConfigRepository snmpRepo, IUserRepository userRepo, ITagRepository tagRepo, IEventLogRepository eventRepository, LicenseInfo license)
        {
            _deviceRepository = deviceRepository;
            _priceListRepository = priceListRepository;
            _snmpRepo = snmpRepo;
            _userRepository = userRepo;
            _tagRepository = tagRepo;
            _eventRepository = eventRepository;
            _license = license;
        }

        /// <summary>
        /// Returns the location a LocalAdmin is bound to, or the given value unchanged for any
        /// other role.
        /// </summary>
        private string LocationForRole(string original = null)
        {
            if (!User.IsInRole("LocalAdmin")) return original;
            // The description of the user's first LocalAdmin group serves as the location; First
            // throws if the user has no such group.
            var group = _userRepository.Get(((ZenmeBexPrincipal)User).User.Id).Groups.First(e => e.Interface == WebInterface.LocalAdmin);
            return group.Description;
        }

        #endregion
        #region Get and Post methods.

        public ActionResult Index(DeviceIndexViewModel model)
        {
            // A LocalAdmin's own location replaces whatever filter was posted, so they only see
            // matching devices.
            model.Location = LocationForRole(model.Location);
            model.VendorList = VendorList();

            // Tags are eager-loaded because the list view shows each device's tags.
            var query = _deviceRepository.All(true)
                .Include(e => e.Tags);

            // Each non-empty filter adds a substring match, and the filters combine with AND;
            // empty filters leave the query unrestricted.
            if (!string.IsNullOrEmpty(model.Name))
                query = query.Where(e => e.Name.Contains(model.Name));
            if (!string.IsNullOrEmpty(model.Location))
                query = query.Where(e => e.Location.Contains(model.Location));
            if (!string.IsNullOrEmpty(model.Ip))
                query = query.Where(e => e.Ip.Contains(model.Ip));
            if (!string.IsNullOrEmpty(model.Sn))
                query = query.Where(e => e.SerialNumber.Contains(model.Sn));
            model.Tags = _tagRepository.All().ToList();

            // Sorting and materialising happen here, after all filters have been added to the
            // query.
            model.Devices = query.OrderBy(e => e.Name).ToList();

            // Are available enough licenses?
            CheckLicense(MfpLicense.Full, _license.Full);
            // Over-limit counts only add model errors shown on the page; the device list is still
            // returned.
            CheckLicense(MfpLicense.Print, _license.Print);
            CheckLicense(MfpLicense.Capture, _license.Capture);
            // Network devices get their own message wording, so they use this inline check instead
            // of CheckLicense.
            if (_deviceRepository.Count(MfpLicense.NetworkDevice) > _license.NetworkDevices)
                ModelState.AddModelError("", string.Format(__("Your license allows only {0} {1}. Please remove some {2} or upgrade license."),
                    _license.NetworkDevices, __("network device(s)"), __("network device")));

            return View(model);
        }
        // Check if there are enough licenses for installed devices.
        private void CheckLicense(MfpLicense type, int licensed)
        {
            // Reports only when installed devices exceed the licensed count; being exactly at the
            // limit passes.
            if (_deviceRepository.Count(type) > licensed)
                ModelState.AddModelError("", string.Format(__("Your license allows only {0} {1}. Please remove some {2} or upgrade license."),
                    licensed, string.Format("{0} {1}", __(type), __("device(s)")), __("device")));
        }


        /// <summary>
        /// Builds an empty create form; the new device is preset to the LocalAdmin's location (null
        /// for other roles) and to the SNMP config with id 1.
        /// </summary>
        public ActionResult Create()
        {
            var priceLists = _priceListRepository.All().OrderBy(e => e.Name).ToList();
            var snmpConfigs = _snmpRepo.All().OrderBy(e => e.Name).ToList();
            var model = new DeviceEditViewModel
            {
                PriceLists = priceLists,
                Snmps = snmpConfigs,
                Device = new Device{Location = LocationForRole(), SnmpConfig = new SnmpConfig{Id = 1}},
                Tags = _tagRepository.All().ToList(),
                SelectedTags = new long[] { },
                LicenseTypes = getAvailableLicenseTypes()
            };

            return View(model);
        }

        /// <summary>
        /// Saves a new device, applies its selected tags, starts installation in the background and
        /// returns JSON with the result and the new id.
        /// </summary>
        [HttpPost]
        [HandleWebException]
        public ActionResult Create(DeviceEditViewModel model)
        {
            // Check license before sending form
            if (!getAvailableLicenseTypes().Contains(model.Device.License))
            {
                // The chosen license must be one still available; with no current type only types
                // under their limit and NoLicense qualify.
                return Json(new { result = false, msg = __("Limit of licensed devices has been reached.") });
            }

            try
            {
                // Throws NotUniqueException when the device clashes with an existing one; its
                // Value is shown as the conflicting IP.
                _deviceRepository.CheckUniqueness(model.Device);
                // The posted price list must be present; an id of 0 or less means no price list. A
                // missing object throws and ends in the generic catch.
                model.Device.PriceList = model.Device.PriceList.Id > 0
                    ? _priceListRepository.Get(model.Device.PriceList.Id)
                    : null;
                model.Device.SnmpConfig = _snmpRepo.Get(model.Device.SnmpConfig.Id);
                model.Device.Location = LocationForRole(model.Device.Location);
                // The device is saved before tags are linked, so each tag's Devices collection
                // receives the stored entity.
                _deviceRepository.Update(model.Device);

                if (model.SelectedTags != null)
                {
                    foreach (var id in model.SelectedTags)
                    {
                        var tag = _tagRepository.Get(id);
                        tag.Devices.Add(model.Device);
                        _tagRepository.Update(tag);
                    }
                }

                // Installation is not awaited; the response returns at once and any outcome is
                // recorded only through the event log written by Install.
                Task.Factory.StartNew(() => InstallTask(model.Device));

                // The id is returned only for licensed devices; a NoLicense device yields an empty
                // string.
                return Json(new { result = true, id = model.Device.License == MfpLicense.NoLicense ? "" : model.Device.Id + "" });
            }

            catch (NotUniqueException ex)
            {
                return Json(new { result = false, msg = string.Format(__("Cannot create device {0} because IP {1} is already used."), model.Device.Name, ex.Value) });
            }

            catch (Exception e)
            {
                Log.Error(e, "Error during creating device.");
                // Unexpected failures are logged and rethrown as a WebException with a user-facing
                // message for HandleWebException.
                throw new WebException(string.Format(__("Cannot create device {0}."), model.Device.Name));
            }
        }


        /// <summary>
        /// Shows the edit form; First throws when no device has the id, and a LocalAdmin editing a
        /// device from another location gets a WebException.
        /// </summary>
        [HandleWebException]
        public ActionResult Edit(int id)
        {
            var priceLists = _priceListRepository.All().OrderBy(e => e.Name).ToList();
            var snmpConfigs = _snmpRepo.All().OrderBy(e => e.Name).ToList();
            var device = _deviceRepository.All(true).Include(e => e.Tags).First(e => e.Id == id);
            // Locations are compared exactly here, unlike the substring filter in Index.
            if (User.IsInRole(WebInterface.LocalAdmin) && device.Location != LocationForRole())
                throw new WebException("You cannot edit device from another location.");
            var model = new DeviceEditViewModel
            {
                Device = device,
                PriceLists = priceLists,
                Snmps = snmpConfigs,
                Tags = _tagRepository.All().ToList(),
                SelectedTags = device.Tags.Select(x => x.Id).ToArray(),
                LicenseTypes = getAvailableLicenseTypes(device.License)
            };

            // Devices of the LocalDevice vendor use a separate view.
            if (device.Vendor == Vendors.LocalDevice)
                return View("EditLocal", model);

            return View(model);
        }

        /// <summary>
        /// Lists license types a device may be given: types below their limit, plus its current
        /// type if the count does not exceed the limit, and always NoLicense.
        /// </summary>
        private List<MfpLicense> getAvailableLicenseTypes(MfpLicense currentType = MfpLicense.NoLicense)
        {
            var licenses = new List<MfpLicense>();
            // don't show as available licence which is already added and for which was increased limit as shown bellow:
            // Example 1:
            // - full limit is 1, added one device with full license - there is no option to choose full because full has been reached
            // - remove full license limit is changed to 0 in the db licenses limits
            // - open edit for row with full license, full license will be available as current selected option

            if (_deviceRepository.Count(MfpLicense.Full) < _license.Full || currentType == MfpLicense.Full)
            {
                // Example: Full limit 2 with 2 Full devices. For a new device 2 < 2 fails, so Full
                // is not offered; editing a Full device passes via currentType and 2 <= 2, so Full
                // stays. If the limit drops to 1, 2 <= 1 fails and even the current device loses
                // the option.
                if (_deviceRepository.Count(MfpLicense.Full) <= _license.Full)
                    licenses.Add(MfpLicense.Full);
            }
            if (_deviceRepository.Count(MfpLicense.Print) < _license.Print || currentType == MfpLicense.Print)
            {
                if (_deviceRepository.Count(MfpLicense.Print) <= _license.Print)
                    licenses.Add(MfpLicense.Print);
            }
            if (_deviceRepository.Count(MfpLicense.Capture) < _license.Capture || currentType == MfpLicense.Capture)
            {
                if (_deviceRepository.Count(MfpLicense.Capture) <= _license.Capture)
                    licenses.Add(MfpLicense.Capture);
            }
            if (_deviceRepository.Count(MfpLicense.NetworkDevice) < _license.NetworkDevices || currentType == MfpLicense.NetworkDevice)
            {
                if (_deviceRepository.Count(MfpLicense.NetworkDevice) <= _license.NetworkDevices)
                    licenses.Add(MfpLicense.NetworkDevice);
            }

            // NoLicense is added unconditionally and is the last entry.
            licenses.Add(MfpLicense.NoLicense);
            return licenses;
        }

        /// <summary>
        /// Applies posted changes onto the stored device and syncs its tags, returning JSON;
        /// uniqueness conflicts return a message, other errors become a WebException.
        /// </summary>
        [HttpPost]
        [HandleWebException]
        public ActionResult Edit(long id, DeviceEditViewModel model)
        {
            try
            {
                // When accounting is off the device always gets price list 1; when on, an id of 0
                // or less clears the price list.
                var priceList = model.Device.UseAccounting
                    ? (model.Device.PriceList.Id > 0 ? _priceListRepository.Get(model.Device.PriceList.Id) : null)
                    : _priceListRepository.Get(1);
                SnmpConfig snmpConfig = null;

                var deviceEdit = new DeviceEditViewModel
                {
                    Device =
                        _deviceRepository.All(true).Include(e => e.Tags)
                            .First(e => e.Id == id)
                };

                // Availability is computed for the stored license, so keeping the current type
                // passes even at the limit.
                if (!getAvailableLicenseTypes(deviceEdit.Device.License).Contains(model.Device.License))
                {
                    return Json(new { result = false, msg = __("Limit of licensed devices has been reached.") });
                }

                // Devices of this vendor accept only the NetworkDevice or NoLicense types.
                if (model.Device.Vendor == Vendors.Konica && model.Device.License != MfpLicense.NetworkDevice && model.Device.License != MfpLicense.NoLicense )
                {
                    return Json(new { result = false, msg = __("Selected license is not supported for this device type.") });
                }

                // LocalDevice devices keep snmpConfig null, so the save below clears their SNMP
                // config.
                if (deviceEdit.Device.Vendor != Vendors.LocalDevice)
                    snmpConfig = _snmpRepo.Get(model.Device.SnmpConfig.Id);

                // An empty password field keeps the stored password instead of blanking it.
                model.Device.DevicePassword = model.Device.DevicePassword ?? deviceEdit.Device.DevicePassword;
                model.Device.Location = LocationForRole(model.Device.Location);
                // Binds the request values onto the loaded device; password and location are
                // reapplied afterwards because binding would replace them with the raw posted
                // values.
                UpdateModel(deviceEdit);
                deviceEdit.Device.DevicePassword = model.Device.DevicePassword;
                deviceEdit.Device.Location = model.Device.Location;

                // Checked after binding so the new IP and other fields are what get compared.
                _deviceRepository.CheckUniqueness(deviceEdit.Device);

                deviceEdit.Device.PriceList = priceList;
                deviceEdit.Device.SnmpConfig = snmpConfig;
                _deviceRepository.Update(deviceEdit.Device);

                // Walks every tag: a selected tag missing on the device is added, an unselected
                // tag present on it is removed. A null SelectedTags therefore removes all of the
                // device's tags.
                foreach (var tag in _tagRepository.All().ToList())
                {
                    if (model.SelectedTags != null && model.SelectedTags.Contains(tag.Id))
                    {
                        if (deviceEdit.Device.Tags.Where(e => e.Id == tag.Id).Count() <= 0)
                        {
                            tag.Devices.Add(deviceEdit.Device);
                            _tagRepository.Update(tag);
                        }
                    }
                    else if (deviceEdit.Device.Tags.Where(e => e.Id == tag.Id).Count() > 0)
                    {
                        tag.Devices.Remove(deviceEdit.Device);
                        _tagRepository.Update(tag);
                    }
                }
                return Json(new { result = true });
            }
            catch (NotUniqueException ex)
            {
                return Json(new { result = false, msg = string.Format(__("Cannot edit device {0} because IP {1} is already used."), model.Device.Name, ex.Value) });
            }
            catch (Exception e)
            {
                Log.Error(e, "Error during updating device.");
                throw new WebException(string.Format(__("Cannot update device {0}."), model.Device.Name));
            }
           
        }

        /// <summary>
        /// Adds ("add") or removes ("rem") every given tag on every given device; any other type
        /// changes nothing and still reports success.
        /// </summary>
        [HttpPost]
        public JsonResult SetTags(long[] devices, long[] tags, string type)
        {
            // Check if there is selected check boxes.
            if ((devices == null) || (tags == null))
                return Json(new { result = false, msg = __("No devices/tags were selected!") });
            // Each change is saved as it is made, so an exception midway leaves the earlier
            // changes in place while a failure message is returned.
            try
            {
                // Add / remove tags for selected devices.
                foreach (var id in tags)
                {
                    var tag = _tagRepository.Get(id);
                    foreach (var devId in devices)
                    {
                        if (type == "add")
                        {
                            if (tag.Devices.Where(e => e.Id == devId).Count() <= 0)
                            {
                                // A device is added only if the tag does not already hold it, so
                                // repeated calls create no duplicates.
                                tag.Devices.Add(_deviceRepository.Get(devId, true));
                                _tagRepository.Update(tag);
                            }
                        }
                        else if (type == "rem")
                        {
                            if (tag.Devices.Where(e => e.Id == devId).Count() > 0)
                            {
                                tag.Devices.Remove(_deviceRepository.Get(devId, true));
                                _tagRepository.Update(tag);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Log.Warn(e, "Error during editing tags for devices.");
                return Json(new { result = false, msg = __("Tags were not edited. Please, try it again.") });
            }
            return Json(new { result = true, msg = __("Tags were successfuly edited for selected devices.") });
        }

        /// <summary>
        /// Creates devices in bulk by copying the device with the given id, one per line of data,
        /// and starts an install task for each; returns per-line messages plus the ids created.
        /// </summary>
        [HttpPost]
        public JsonResult MassInstall(long id, string data)
        {
            // Check if there is input data
            if ((id == 0) || (data == null))
                return Json(new { result = false, msg = __("No devices for installation!") });

            // Loads the template device; First throws if no device matches the id.
            var device = _deviceRepository.All(true).Include(e => e.PriceList).Include(e => e.SnmpConfig).First(e => e.Id == id);
            var msg = "";
            var error = true;
            var devices = new List<long>();
            // The template's model is read from the device once and later decides whether each
            // copy should query its own model.
            string model = SnmpWorkerFactory.Create(device).DeviceModel();
            // Price list and SNMP config are fetched once and shared by all copies; an id of 0 or
            // less gives null.
            var priceList = device.PriceList.Id > 0 ? _priceListRepository.Get(device.PriceList.Id) : null;
            var snmpConfig = device.SnmpConfig.Id > 0 ? _snmpRepo.Get(device.SnmpConfig.Id) : null;

            // Split input data by lines and install defined devices.
            foreach (var d in data.Split(new char[] { '\r', '\n' } ))
            {
                // Values are devided by ",". Names must be in qutes.
                var values = d.Trim(new char[] { ' ' }).Trim(new char[] { '"' }).Split(new string[] { "\",\"" }, StringSplitOptions.None);
                // Each line is parsed as "name","ip","location": after trimming spaces and outer
                // quotes, `"P1","ip1","L1"` splits into P1, ip1 and L1. A line with fewer than
                // three fields, such as the empty entry between \r and \n, throws inside this try
                // and is reported through the generic catch.
                try
                {
                    // Clone device, update and create new device with installation.
                    var copy = JsonConvert.DeserializeObject<Device>(JsonConvert.SerializeObject(_deviceRepository.Get(id, true)));
                    // The template's id is cleared so the copy is stored as its own record.
                    copy.Id = 0;
                    copy.Ip = values[1];
                    copy.Name = values[0];
                    copy.Location = values[2];
                    // Tags are not carried over; price list and SNMP config are set to the
                    // entities fetched above rather than deserialized copies.
                    copy.Tags = null;
                    copy.PriceList = priceList;
                    copy.SnmpConfig = snmpConfig;
                    var deviceWorker = SnmpWorkerFactory.Create(copy);
                    // SN and Model are optional
                    if ((copy.SerialNumber != null) && (copy.SerialNumber != ""))
                        copy.SerialNumber = deviceWorker.SerialNumber();          
                    // The model is queried from the new device only when the template's stored
                    // model equals what the template reports; a null answer keeps the copied
                    // value.
                    if ((copy.Model != null) && (copy.Model != "") && (model == copy.Model))
                    {
                        var deviceModel = deviceWorker.DeviceModel();
                        if (deviceModel != null)
                            copy.Model = deviceModel;
                    }
                    _deviceRepository.CheckUniqueness(copy);
                    _deviceRepository.Update(copy);

                    // Installation runs in the background per copy; a result of false from the
                    // task is not reflected in this response.
                    Task.Factory.StartNew(() => InstallTask(copy));

                    devices.Add(copy.Id);
                    msg += string.Format(__("Device {0} was successfully installed.")+"<br>", values[0]);
                }
                catch (NotUniqueException ex)
                {
                    msg += string.Format(__("Cannot create device because IP {0} is already used.")+"<br>", ex.Value);
                    // error starts true and is set to false when any line fails, so it stays true
                    // only if every line succeeded.
                    error = false;
                }
                catch (Exception e)
                {
	                Log.Warn(e, "Error during installing devices.");
                    msg += string.Format(__("Error during installation of ZenmeBex at device {0}.")+"<br>", values[0]);
                    error = false;
                }
            }
            return Json(new { error, msg, devices });
        }


        /// <summary>
        /// Deletes one device after the LocalAdmin location check, returning a JSON result either
        /// way.
        /// </summary>
        [HttpPost]
        public JsonResult Delete(long id)
        {
            var device = _deviceRepository.All(true).Include(e => e.Tags).Include(e => e.PriceList).First(e => e.Id == id);
            if (User.IsInRole(WebInterface.LocalAdmin) && device.Location != LocationForRole())
                return Json(new { result = false, msg = __("You cannot delete device from another location.") });
            try
            {
                // The device is reassigned to price list 1 just before deletion.
                device.PriceList = _priceListRepository.Get(1);
                _deviceRepository.Delete(device);
                return Json(new { result = true, msg = string.Format(__("Device '{0}' has been deleted successfully!"), device.Name) });
            }
            catch (Exception e)
            {
                Log.Error(e, "Error during deleting device.");
                return Json(new { result = false, msg = string.Format(__("Device '{0}' has not been deleted!"), device.Name) });
            }
        }

        /// <summary>
        /// Deletes devices in order and stops at the first one outside a LocalAdmin's location or
        /// failing to delete; devices deleted before that stay deleted.
        /// </summary>
        [HttpPost]
        public JsonResult DeleteMlt(long[] ids)
        {
            // Check if there are selected devices for deleting.
            if (ids == null)
                return Json(new { result = false, msg = __("No items were selected!") });
            // Delete devices.
            foreach (var id in ids)
            {
                // First throws if an id has no device, ending the loop with an unhandled
                // exception.
                var device = _deviceRepository.All(true).Include(e => e.Tags).Include(e => e.PriceList).First(e => e.Id == id);

                if (User.IsInRole(WebInterface.LocalAdmin) && device.Location != LocationForRole())
                    return Json(new { result = false, msg = __("You cannot delete device from another location.") });
                try
                {
                    device.PriceList = _priceListRepository.Get(1);
                    _deviceRepository.Delete(device);
                }
                catch (Exception e)
                {
                    Log.Error(e, "Error during deleting device.");
                    return Json(new { result = false, msg = string.Format(__("Device '{0}' has not been deleted!"), device.Name) });
                }
            }
            return Json(new { result = true, msg = __("Selected devices have been successfully deleted!") });
        }

        /// <summary>
        /// Creates the device-specific layer, giving it the site's Content folder path.
        /// </summary>
        private IDeviceLayer DeviceLayer(Device device)
        {
            return DeviceLayerFactory.Get(device, Server.MapPath("~/Content/"));
        }

        /// <summary>
        /// Asks the device layer whether the software is running and reports it as JSON; errors are
        /// logged and reported as a failed status.
        /// </summary>
        [HttpPost]
        public ActionResult Status(long id)
        {
            var device = _deviceRepository.Get(id, true);
            try
            {
                var status = DeviceLayer(device).Status();
                var message = status ? __("ZenmeBex is running fine on this device!") : __("There is a problem with ZenmeBex on this device!");
                return Json(new { result = status, msg = message });
            }
            catch (Exception e)
            {
                Log.Error(e, "Error during getting status from device.");
                return Json(new { result = false, msg = string.Format(__("Cannot get status of ZenmeBex on device '{0}'!"), device.Name) });
            }
        }

        /// <summary>
        /// Assigns one license type to several devices after checking that enough licenses of that
        /// type remain.
        /// </summary>
        [HttpPost]
        public ActionResult SetMultipleLicenses(long[] ids, MfpLicense type)
        {
            // Example: Print limit 5 with 3 in use leaves 2, so 3 ids are rejected outright;
            // NoLicense allows up to 9999.
            if (ids.Length > CheckAvailableLicenses(type))
                return Json(new { success = false, msg = __("Limit of licensed devices has been reached.") });

            var devices = _deviceRepository.All(true).Where(d => ids.Contains(d.Id)).ToList();
            bool success = true;
            // Starts with ": " so the failure message reads "…devices: A, B, " with the skipped
            // device names appended.
            string msg = ": ";
            // NetworkDevice may go only to the vendor tested below, and that vendor accepts only
            // NetworkDevice or NoLicense; mismatches are skipped while the other devices are still
            // updated.
            foreach (Device device in devices)
                if (type == MfpLicense.NetworkDevice && device.Vendor != Vendors.Konica || 
                    (type != MfpLicense.NetworkDevice && type != MfpLicense.NoLicense && 
                    device.Vendor == Vendors.Konica))
                {
                    success = false;
                    msg += device.Name + ", ";
                }
                else
                {
                    device.License = type;
                    _deviceRepository.Update(device);
                }

            return Json(new { success, msg = success ? 
                __("License was successfully updated for selected devices."):
                __("License can not be updated for selected devices") + msg });
        }

        /// <summary>
        /// Starts install or uninstall tasks for all ids and returns the ids immediately; clients
        /// learn results through CheckActionsStatus.
        /// </summary>
        [HttpPost]
        public ActionResult MultipleAction(long[] ids, string type)
        {
            foreach (var id in ids)
            {
                // A missing id gives a null device, which fails inside the task and is logged
                // there.
                var device = _deviceRepository.All(true, e => e.SnmpConfig).FirstOrDefault(e => e.Id == id);

                // The device goes in as the task state; any exception is logged and the task
                // returns false, so failures do not surface in the response.
                Task.Factory.StartNew(x =>
                {
                    try
                    {
                        var dev = (Device)x;
                        return type == "install" ? InstallTask(dev) : DeviceLayer(dev).Uninstall();
                    }
                    catch (Exception e)
                    {
                        Log.Error(e, "Error while {0} on device {1}", type, x);
                        return false;
                    }
                }, device);			
            }

            return Json(ids);
        }

        /// <summary>
        /// Reports finished results for devices whose latest install event is from the last ten
        /// minutes, keyed by device id.
        /// </summary>
        [HttpPost]
        public ActionResult CheckActionsStatus(long[] ids, string type)
        {
            var result = "{";
            var timeLimit = DateTime.Now.AddMinutes(-10);
            foreach (var id in ids)
            {
                // Only the newest install-source event counts; type only selects the action word
                // in the message.
                var evnt = _eventRepository.All()
                    .Where(e => e.Device.Id == id && e.Source == EventSource.Install && e.AccessTime >= timeLimit)
                    .OrderByDescending(e => e.AccessTime).FirstOrDefault();

                if (evnt != null)
                {
                    // Info events, written when an install starts, are skipped, so devices still
                    // in progress are absent from the result.
                    if (evnt.Level == EventLevel.Success || evnt.Level == EventLevel.Error)
                    {
                        var resultb = evnt.Level == EventLevel.Success;
                        var actionName = type == "install" ? __("installation") : __("uninstallation");
                        var message = string.Format(__("ZenmeBex {0} on device {1} {2} successful."), actionName, string.Empty, resultb ? __("was") : __("wasn't"));
                        // Builds one entry such as "5":{ "result": true, "msg": "…"}, with a
                        // trailing comma that is trimmed at the end.
                        result += $"\"{id}\":{{ \"result\": {resultb.ToString().ToLower()}, \"msg\": \"{message}\"}},";
                    }
                }
            }
            // The hand-built text is passed to Json, so the response is a JSON string that itself
            // contains the object text.
            return Json(result.TrimEnd(',') + "}");
        }

        /// <summary>
        /// Uninstalls synchronously; a missing id makes device null and the resulting exception is
        /// caught and logged.
        /// </summary>
        [HttpPost]
        public ActionResult Uninstall(long id)
        {
            var device = _deviceRepository.All(true, e => e.SnmpConfig).FirstOrDefault(e => e.Id == id);
            try
            {
                var result = DeviceLayer(device).Uninstall();
                return Json(new
                {
                    result,
                    msg = string.Format(__("ZenmeBex {0} on device {1} {2} successful."), __("uninstallation"), device.Name, result ? __("was") : __("wasn't"))
                });
            }
            catch (Exception e)
            {
                Log.Error(e, "Error during uninstalling ZenmeBex on device. {0}");
                return Json(new { result = false, msg = string.Format(__("Cannot uninstall ZenmeBex on device '{0}'!"), device.Name) });
            }
        }

        /// <summary>
        /// Installs synchronously with the controller's own repositories, unlike the background
        /// paths that use InstallTask.
        /// </summary>
        [HttpPost]
        public ActionResult Install(long id)
        {
            var device = _deviceRepository.All(true, e => e.SnmpConfig).FirstOrDefault(e => e.Id == id);
            try
            {
                var result = Install(device, _deviceRepository, _eventRepository);
                return Json(new
                {
                    result,
                    msg = string.Format(__("ZenmeBex {0} on device {1} {2} successful."), __("installation"), device.Name, result ? __("was") : __("wasn't"))
                });
            }
            catch (Exception e)
            {
                Log.Error(e, "Error during installing ZenmeBex on device.");
                return Json(new { result = false, msg = string.Format(__("Cannot install ZenmeBex on device '{0}'!"), device.Name) });
            }
        }

        /// <summary>
        /// Remaining licenses per type: limit minus devices using it, negative when over the limit;
        /// NoLicense is fixed at 9999.
        /// </summary>
        public JsonResult GetAvailableLicenses()
        {
            Dictionary<string, int> availableLicenses = new Dictionary<string, int>();
            availableLicenses.Add(MfpLicense.Full.ToString(), _license.Full - _deviceRepository.Count(MfpLicense.Full));
            availableLicenses.Add(MfpLicense.Print.ToString(), _license.Print - _deviceRepository.Count(MfpLicense.Print));
            availableLicenses.Add(MfpLicense.Capture.ToString(), _license.Capture - _deviceRepository.Count(MfpLicense.Capture));
            availableLicenses.Add(MfpLicense.NetworkDevice.ToString(), _license.NetworkDevices - _deviceRepository.Count(MfpLicense.NetworkDevice));
            availableLicenses.Add(MfpLicense.NoLicense.ToString(), 9999);

            return Json(availableLicenses, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Returns licenses left for a type; NoLicense and any other value fall to the default of
        /// 9999.
        /// </summary>
        private int CheckAvailableLicenses(MfpLicense type)
        {
            int licenseCount = _deviceRepository.Count(type);
            switch (type)
            {
                case MfpLicense.Full:
                    {
                        return _license.Full - licenseCount;
                    }
                case MfpLicense.Print:
                    {
                        return _license.Print - licenseCount;
                    }
                case MfpLicense.Capture:
                    {
                        return _license.Capture - licenseCount;
                    }
                case MfpLicense.NetworkDevice:
                    {
                        return _license.NetworkDevices - licenseCount;
                    }
                default:
                    return 9999;
            }
        }


        /// <summary>
        /// Vendor options for the Index filter, starting with a blank entry meaning no vendor
        /// filter.
        /// </summary>
        private List<SelectListItem> VendorList()
        {
            return new List<SelectListItem>
            {
                new SelectListItem { Text = "", Value = "" },
                SItem(Vendors.NetworkDevice),
                SItem(Vendors.HewlettPackard),
                SItem(Vendors.Canon),
                SItem(Vendors.KM),
                SItem(Vendors.KonikaBizhubUnlicensed),
                SItem(Vendors.Ricoh),
                SItem(Vendors.Sharp),
                SItem(Vendors.Xerox),
                SItem(Vendors.Kyocera),
                SItem(Vendors.Konica)
            };
        }

        /// <summary>
        /// The display text comes from the enum value, while the value is its enum name for
        /// binding.
        /// </summary>
        private SelectListItem SItem(Vendors vendor)
        {
            return new SelectListItem { Text = __(vendor), Value = vendor.ToString() };
        }


        #endregion

        #region Device Install Methods

        /// <summary>
        /// Runs an install on a background thread with its own database context, so the task does
        /// not use the controller's repositories.
        /// </summary>
        private bool InstallTask(Device device)
        {
            using (var ctx = new ZenmeBexDbContext())
            {
                var deviceRepo = new DeviceRepository(ctx);
                var eventRepo = new EventLogRepository(ctx);

                // The device is attached so saves made during installation are tracked by this new
                // context.
                ctx.Devices.Attach(device);
                return Install(device, deviceRepo, eventRepo);
            }
        }

        /// <summary>
        /// Installs the software on a licensed device, writing a start event and a result event;
        /// unlicensed devices are logged and return false with no event.
        /// </summary>
        private bool Install(Device device, IDeviceRepository devRepo, IEventLogRepository eventRepo)
        {
            if (!device.IsLicensed())
            {
                Log.Warn("Unable to install device {0} without license.", device);
                return false;
            }
            var result = false;
            Log.Trace("Starting of installation on device {0}.", device);

            // add event log about starting of installation 
            var evt = new EventLog { Device = device, Source = EventSource.Install, Level = EventLevel.Info, Node = ClusterNodeHelper.CurrentNode };
            // The start event is saved before contacting the device, so a started attempt is
            // visible even if it never finishes.
            eventRepo.Update(evt);

            try
            {
                var layer = DeviceLayer(device);
                // The layer raises Update whenever it changes the device, and each change is saved
                // through the given repository.
                layer.Update += () => devRepo.Update(device);

                // add event log about start installation 
                evt = new EventLog { Device = device, Source = EventSource.Install, Node = ClusterNodeHelper.CurrentNode };

                // LocalizingSession is handed to the layer for the installation.
                result = layer.Install(LocalizingSession);

                Log.Trace("Installation on device {0} has been finished.", device);

                if (result)
                    evt.Level = EventLevel.Success;
                else
                {
                    evt.Level = EventLevel.Error;
                    evt.Value = string.Format(__("Cannot install ZenmeBex on device '{0}'!"), device.Name);
                }


            }
            catch (Exception e)
            {
                // If DeviceLayer itself throws, evt still refers to the saved start event, so that
                // record becomes the error entry; the finally block saves it before the exception
                // propagates.
                evt.Level = EventLevel.Error;
                evt.Value = e.Message;
                throw e;
            }
            finally
            {
                // add event log about installation
                eventRepo.Update(evt);
            }
            return result;
        }

        #endregion

        /// <summary>
        /// Reads a serial number over SNMP from a device not yet saved, using only the given IP and
        /// SNMP config.
        /// </summary>
        public ActionResult Sn(string ip, long snmp)
        {
            var worker = SnmpWorkerFactory.Create(new Device
            {
                Ip = ip,
                SnmpConfig = _snmpRepo.Get(snmp)
            });
            return Json(worker.SerialNumber(), JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Same as Sn, but returns the model the device reports.
        /// </summary>
        public ActionResult Model(string ip, long snmp)
        {
            var worker = SnmpWorkerFactory.Create(new Device
            {
                Ip = ip,
                SnmpConfig = _snmpRepo.Get(snmp)
            });
            return Json(worker.DeviceModel(), JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Returns a PNG QR code encoding the device's IP, captioned with its name.
        /// </summary>
        public ActionResult Qr(long id)
        {
            var device = _deviceRepository.Get(id, true);
            // The same temp file path is used on every call, so each request overwrites the
            // previous image.
            var qrPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "zenmebex", "qr.png");
            using (var generator = new Aspose.BarCode.Generation.BarcodeGenerator(Aspose.BarCode.Generation.EncodeTypes.QR, device.Ip))
            {
                // Highest error-correction level, with the encoded text hidden below the code and
                // the device name shown above it.
                generator.Parameters.Barcode.QR.QrErrorLevel = Aspose.BarCode.QRErrorLevel.LevelH;
                generator.Parameters.Barcode.QR.QrEncodeMode = Aspose.BarCode.QREncodeMode.Auto;
                generator.Parameters.CaptionAbove.Text = device.Name;
                generator.Parameters.Barcode.CodeTextParameters.Location = Aspose.BarCode.Generation.CodeLocation.None;
                generator.Parameters.Resolution = 300;
                generator.Save(qrPath);
            }

            return File(qrPath, "image/png", $"{device.Name}.png");
        }

        /// <summary>
        /// Turns the cache on or off for every device of the two vendors listed below and returns
        /// one plain-text line per device.
        /// </summary>
        public ActionResult Cache(bool enable)
        {
            var result = string.Empty;
            var devices = _deviceRepository.All(true).Where(e =>
                e.Vendor == Vendors.KM ||
                e.Vendor == Vendors.KonikaBizhubUnlicensed).ToList();
            foreach (var device in devices)
            {
                var res = false;
                try
                {
                    // The cast assumes the factory returns an OpenApiDeviceLayer for these
                    // vendors; any exception, including a failed cast, is logged and reported as
                    // FAIL.
                    res = ((OpenApiDeviceLayer) DeviceLayerFactory.Get(device, Server.MapPath("~/Content/")))
                        .SwitchCache(enable);
                }
                catch (Exception e)
                {
                    Log.Error("Error while changing cache to {0} on {1}: {2}", enable, device, e.Message);
                }
                // Each device gets a line such as "<device>: OK" or "<device>: FAIL", with the
                // device shown through its string form.
                result += $"{device}: {(res?"OK":"FAIL")}\n";
            }
            return Content(result);
        }
    }
}
