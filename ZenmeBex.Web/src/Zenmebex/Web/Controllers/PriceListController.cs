/*
 * Admin-only CRUD for price lists, returning JSON results that a client-side editor consumes.
 * Names are kept unique by a lookup over PriceListRepo.All() before each save. NotUniqueException
 * and other errors are converted into WebException for the HandleWebException filter. Deletion is
 * refused for the price list with id 1 and for any list still referenced by a device, counted
 * through DeviceRepo.
 */
using System;
using System.Linq;
using System.Web.Mvc;

using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Web.Helpers;

namespace ZenmeBex.Web.Controllers
{
    [Authorize(Roles = "Admin")]
    public class PriceListController : BaseController
    {
        public IPriceListRepository PriceListRepo { get; set; }

        public IDeviceRepository DeviceRepo { get; set; }

        public PriceListController(IPriceListRepository priceListRepo, IDeviceRepository deviceRepo)
        {
            PriceListRepo = priceListRepo;
            DeviceRepo = deviceRepo;
        }

        public ActionResult Index()
        {
            return View(PriceListRepo.All().OrderBy(e => e.Name).ToList());
        }

        public ActionResult Create()
        {
            return View(new PriceList());
        }

        /// <summary>
        /// Prefills the Create form from an existing list, with the text from __("copy") appended
        /// to the name, e.g. "Standard" becomes "Standard (copy)". Saving then goes through the
        /// Create POST and its name check.
        /// </summary>
        public ActionResult Duplicate(long id)
        {
            var pl = PriceListRepo.Get(id);
            pl.Name = $"{pl.Name} ({__("copy")})";
            return View("Create", pl);
        }

        [HttpPost]

        [HandleWebException]
        public ActionResult Create(PriceList pricelist)
        {
            try
            {
                // Name check before saving; a clash is reported as Result=false JSON rather than
                // an exception. A NotUniqueException from the repository is still handled below.
                if (PriceListRepo.All().Where(e => e.Name == pricelist.Name).Count() > 0)
                    return Json(new { Result = false, Info = string.Format(__("Cannot create pricelist {0} because pricelist with same name already exists."), pricelist.Name) });

                PriceListRepo.Update(pricelist);
                return Json(new { Result = true });
            }
            catch (NotUniqueException nex)
            {
                throw new WebException(string.Format(__("Cannot create pricelist {0} because pricelist with same name already exists."), nex.Value));
            }
            catch (Exception e)
            {
                Log.Error(e, "Error during creating pricelist.");
                throw new WebException(string.Format(__("Cannot create pricelist {0}."), pricelist.Name));
            }
        }

        public ActionResult Edit(int id)
        {
            var pl = PriceListRepo.Get(id);
            return View(pl);
        }

        [HttpPost]
        [HandleWebException]
        public ActionResult Edit(long id, PriceList pricelist)
        {
            try
            {
                var currentPricelist = PriceListRepo.Get(id);
                // Uniqueness is checked only when the name changes, so saving a list under its
                // current name does not collide with itself.
                if (pricelist.Name != currentPricelist.Name)
                {
                    if (PriceListRepo.All().Where(e => e.Name == pricelist.Name).Count() > 0)
                        return Json(new { Result = false, Info = string.Format(__("Cannot update pricelist {0} because pricelist with code '{1}' already exists."), currentPricelist.Name, pricelist.Name) });
                }
                // Copies the posted form values onto the loaded entity, so only bound fields
                // change. A model-binding failure throws and is reported through the generic
                // catch.
                UpdateModel<PriceList>(currentPricelist);
                PriceListRepo.Update(currentPricelist);
                return Json(new { Result = true });
            }
            catch (NotUniqueException nex)
            {
                throw new WebException(string.Format(__("Cannot update pricelist {0} because pricelist with same name already exists."), nex.Value));
            }
            catch (Exception e)
            {
                Log.Error(e, "Error during updating pricelist.");
                throw new WebException(string.Format(__("Cannot update pricelist {0}."), pricelist.Name));
            }
        }

        [HttpPost]
        public JsonResult Delete(long id)
        {
            // Id 1 is the default price list and is never deleted.
            if (id == 1L)
                return Json(new { Result = false, Info = __("Default pricelist cannot be deleted!") });

            // A list is deleted only if no device references it; otherwise the reply includes the
            // device count.
            var devicesCount = DeviceRepo.All(true).Where(e => e.PriceList.Id == id).Count();
            var currentPriceList = PriceListRepo.Get(id);

            if (devicesCount == 0)
            {
                try
                {
                    PriceListRepo.Delete(currentPriceList);
                    return Json(new { Result = true, Info = string.Format(__("Pricelist '{0}' has been successfully deleted!"), currentPriceList.Name) });
                }
                catch (Exception e)
                {
                    Log.Error(e, "Error during deleting pricelist.");
                    return Json(new { Result = false, Info = string.Format(__("Pricelist '{0}' has not been deleted!"), currentPriceList.Name) });
                }
            }
            else
                return Json(new { Result = false, Info = string.Format(__("Pricelist '{0}' cannot be deleted because it still referenced by {1} devices!"), currentPriceList.Name, devicesCount) });
        }

        /// <summary>
        /// Deletes the selected lists one by one under the same rules as Delete. It stops at the
        /// first list that is referenced or fails, and lists deleted before that point stay
        /// deleted. An empty array reports success without deleting anything.
        /// </summary>
        [HttpPost]
        public JsonResult DeleteMlt(long[] ids)
        {
            if (ids == null)
                return Json(new { Result = false, Info = __("No pricelists were selected!") });

            foreach (long id in ids)
            {
                var devicesCount = DeviceRepo.All(true).Where(e => e.PriceList.Id == id).Count();
                var currentPriceList = PriceListRepo.Get(id);

                if (devicesCount == 0)
                {
                    try
                    {
                        PriceListRepo.Delete(currentPriceList);
                    }
                    catch (Exception e)
                    {
                        Log.Error(e, "Error during deleting pricelist.");
                        return Json(new { Result = false, Info = string.Format(__("Pricelist '{0}' has not been deleted!"), currentPriceList.Name) });
                    }
                }
                else
                    return Json(new { Result = false, Info = string.Format(__("Pricelist '{0}' cannot be deleted because it still referenced by {1} devices!"), currentPriceList.Name, devicesCount) });

            }

            return Json(new { Result = true, Info = __("Selected pricelists has been successfully deleted!") });
        }

        /// <summary>
        /// Renders one empty price-item row for the editor to add to its table.
        /// </summary>
        public ActionResult BlankEditorRow()
        {
            return PartialView("_PriceItemRow", new PriceItem());
        }

    }

}
