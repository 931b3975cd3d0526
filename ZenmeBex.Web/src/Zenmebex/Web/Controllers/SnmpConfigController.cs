/*
 * Admin-only management of SNMP configs: listing, creating, duplicating, editing and deleting them
 * through the SnmpRepo and DeviceRepo repositories. The Create and Edit posts answer with JSON
 * holding a success flag, and an optional message. Names are checked against every stored config
 * before saving. NotUniqueException and any other failure are turned into a WebException. Deletion
 * refuses id 1 and any config still referenced by a device. Bulk deletion applies the same checks
 * to each id in turn.
 */
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Web.Helpers;
using System;
using System.Linq;
using System.Web.Mvc;

namespace ZenmeBex.Web.Controllers
{
    [Authorize(Roles = "Admin")]
    public class SnmpConfigController : BaseController
    {
        public ISnmpConfigRepository SnmpRepo { get; set; }
        public IDeviceRepository DeviceRepo { get; set; }

        public SnmpConfigController(ISnmpConfigRepository snmpRepo, IDeviceRepository deviceRepo)
        {
            SnmpRepo = snmpRepo;
            DeviceRepo = deviceRepo;
        }

        /// <summary>
        /// All configs are loaded, sorted by name and materialized into a list before the view gets
        /// them.
        /// </summary>
        public ActionResult Index()
        {
            return View(SnmpRepo.All().OrderBy(e => e.Name).ToList());
        }

        public ActionResult Create()
        {
            return View(new SnmpConfig());
        }

        /// <summary>
        /// Loads an existing config and shows it in the Create form under a new name with a
        /// translated "copy" suffix; saving goes through the Create post.
        /// </summary>
        public ActionResult Duplicate(long id)
        {
            var snmp = SnmpRepo.Get(id);
            // For example, a config named "Office" is shown as "Office (copy)", with "copy" passed
            // through the translator first.
            snmp.Name = String.Format("{0} ({1})", snmp.Name, __("copy"));

            return View("Create", snmp);
        }

        [HttpPost]
        [HandleWebException]
        public ActionResult Create(SnmpConfig snmp)
        {
            try
            {
                // Names are checked up front for a clear message; NotUniqueException below covers
                // a duplicate the check misses.
                if (SnmpRepo.All().Where(e => e.Name == snmp.Name).Count() > 0)
                {
                    // A name clash found here is reported as JSON with success false, so the form
                    // can show the message without an exception being raised.
                    return Json(new
                    {
                        success = false,
                        message = string.Format(__("Cannot create SNMP config {0} because config with same name already exists."), snmp.Name)
                    });
                }

                // Update is used to store the new config as well.
                SnmpRepo.Update(snmp);

                return Json(new
                {
                    success = true
                });
            }
            catch (NotUniqueException e)
            {
                // The message uses the value carried by the exception, not the posted name.
                throw new WebException(string.Format(__("Cannot create SNMP config {0} because SNMP config with same name already exists."), e.Value));
            }
            catch (Exception e)
            {
                // Any other failure is logged with the exception and then reported with the posted
                // name.
                Log.Error(e, "Error during creating SNMP config.");
                throw new WebException(string.Format(__("Cannot create SNMP config {0}."), snmp.Name));
            }
        }

        public ActionResult Edit(int id)
        {
            var model = SnmpRepo.Get(id);

            return View(model);
        }

        [HttpPost]
        [HandleWebException]
        public ActionResult Edit(long id, SnmpConfig pricelist)
        {
            try
            {
                // The stored entity is what gets saved, and the posted object is only read for its
                // name here and in the error messages.
                var orig = SnmpRepo.Get(id);

                // The uniqueness check runs only when the name changes, so saving with the same
                // name does not clash with itself.
                if (pricelist.Name != orig.Name)
                {
                    if (SnmpRepo.All().Where(e => e.Name == pricelist.Name).Count() > 0)
                    {
                        // The message names both the current name and the requested one, for
                        // example "Printers" and "Office".
                        return Json(new
                        {
                            success = false,
                            message = string.Format(__("Cannot update SNMP config {0} because config with name '{1}' already exists."), orig.Name, pricelist.Name)
                        });
                    }
                }

                // Copies the posted form values onto the stored entity so fields not posted keep
                // their stored values.
                UpdateModel(orig);

                SnmpRepo.Update(orig);

                return Json(new
                {
                    success = true
                });
            }
            catch (NotUniqueException e)
            {
                throw new WebException(string.Format(__("Cannot update SNMP config {0} because SNMP config with same name already exists."), e.Value));
            }
            catch (Exception e)
            {
                Log.Error(e, "Error during updating SNMP config.");
                // The error names the posted name, which may differ from the stored one when a
                // rename failed.
                throw new WebException(string.Format(__("Cannot update SNMP config {0}."), pricelist.Name));
            }
        }

        [HttpPost]
        public JsonResult Delete(long id)
        {
            // Id 1 is the default config and is never deleted.
            if (id == 1)
            {
                return Json(new
                {
                    success = false,
                    message = __("Default SNMP config cannot be deleted!")
                });
            }

            // A config is deleted only when no device uses it.
            var deviceCnt = DeviceRepo.All().Count(e => e.SnmpConfig.Id == id);

            // The config is loaded after the devices are counted; its name feeds every message
            // below and it is the object handed to Delete.
            var snmp = SnmpRepo.Get(id);

            if (deviceCnt == 0)
            {
                try
                {
                    // A failing delete is caught here and returned as JSON with success false,
                    // instead of being turned into a WebException as Create and Edit do.
                    SnmpRepo.Delete(snmp);

                    return Json(new
                    {
                        success = true,
                        message = String.Format(__("SNMP config '{0}' has been successfully deleted!"), snmp.Name)
                    });
                }
                catch (Exception e)
                {
                    Log.Error(e, "Error during deleting SNMP config.");
                    return Json(new
                    {
                        success = false,
                        message = String.Format(__("SNMP config '{0}' has not been deleted!"), snmp.Name)
                    });
                }
            }
            else
            {
                // For example, a config used by 3 devices is kept, and the reply reports the count
                // 3.
                return Json(new
                {
                    success = false,
                    message = String.Format(__("SNMP config '{0}' cannot be deleted because it still referenced by {1} devices!"), snmp.Name, deviceCnt)
                });
            }
        }

        [HttpPost]
        public JsonResult DeleteMlt(long[] ids)
        {
            // Only a null array is rejected; an empty array skips the loop and reaches the success
            // reply.
            if (ids == null)
            {
                return Json(new
                {
                    success = false,
                    message = __("No items were selected!")
                });
            }

            // Ids are handled one at a time and the loop stops at the first one refused, so
            // configs earlier in the list are already deleted when a failure is returned.
            foreach (long id in ids)
            {
                // For example, ids [5, 1, 7] delete config 5, stop at 1 and leave 7 untouched.
                if (id == 1)
                {
                    return Json(new
                    {
                        success = false,
                        message = __("Default SNMP config cannot be deleted!")
                    });
                }

                var deviceCnt = DeviceRepo.All().Count(e => e.SnmpConfig.Id == id);

                var snmp = SnmpRepo.Get(id);

                if (deviceCnt == 0)
                {
                    try
                    {
                        SnmpRepo.Delete(snmp);
                    }
                    catch (Exception e)
                    {
                        Log.Error(e, "Error during deleting SNMP config.");
                        return Json(new
                        {
                            success = false,
                            message = String.Format(__("SNMP config '{0}' has not been deleted!"), snmp.Name)
                        });
                    }
                }
                else
                {
                    return Json(new
                    {
                        success = false,
                        message = String.Format(__("SNMP config '{0}' cannot be deleted because it still referenced by {1} devices!"), snmp.Name, deviceCnt)
                    });
                }
            }

            // This reply is reached only when every id in the array was deleted.
            return Json(new
            {
                success = true,
                message = __("Selected SNMP configs has been successfully deleted!")
            });
        }
    }
}
