/*
 * Lists the tags with their devices and creates new ones. A create returns JSON: a name already in
 * use is refused with a message, and a failed save is logged and rethrown as WebException for
 * HandleWebException.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Web.Mvc;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Web.Helpers;

namespace ZenmeBex.Web.Controllers
{
    /// <summary>
    /// The tags that devices are marked and filtered with (Device Index, DeviceController.SetTags).
    /// </summary>
    [Authorize(Roles = "Admin")]
    public class TagController : BaseController
    {
        private readonly ITagRepository _tagRepo;

        public TagController(ITagRepository tagRepo)
        {
            _tagRepo = tagRepo;
        }

        public ActionResult Index()
        {
            // Include loads each tag's Devices in the same query, so the view can read them for
            // every tag.
            return View(_tagRepo.All().Include(e => e.Devices).OrderBy(e => e.Name).ToList());
        }

        public ActionResult Create()
        {
            return View(new Tag());
        }

        [HttpPost]
        [HandleWebException]
        public ActionResult Create(Tag tag)
        {
            // The check is an exact match on Name, made before the save.
            if (_tagRepo.All().Any(e => e.Name == tag.Name))
            {
                return Json(new { success = false, message = string.Format(__("Cannot create tag {0} because tag with same name already exists."), tag.Name) });
            }
            try
            {
                // The tag posted from the form is new, so Update stores it.
                _tagRepo.Update(tag);
                return Json(new { success = true });
            }
            catch (Exception e)
            {
                Log.Error(e, "Error during creating tag.");
                // Only the translated message goes to the client; the cause stays in the log.
                throw new WebException(string.Format(__("Cannot create tag {0}."), tag.Name));
            }
        }
    }
}
