/*
 * Admin pages for recorded unauthorized accesses. Index lists them newest first in pages of 25.
 * Assign turns an access value into a credential for an existing user and then removes the access
 * records for that value. Delete removes one record by id. Assign answers with the JSON string
 * "ok" or "fail", and an unknown user gives "fail". Delete raises a WebException for the
 * HandleWebException filter when the delete throws.
 */
using System;
using System.Linq;
using System.Web.Mvc;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Enums;
using ZenmeBex.Web.Helpers;
using ZenmeBex.Web.Models;
using PagedList;

namespace ZenmeBex.Web.Controllers
{
    [Authorize(Roles = "Admin")]
    public class UnauthorizedAccessController : BaseController
    {
        private IUnauthorizedAccessRepository AccessRepository { get; set; }
        private IUserRepository UserRepository { get; set; }
        private ICredentialRepository CredentialRepository { get; set; }

        public UnauthorizedAccessController(IUnauthorizedAccessRepository accessRepository, IUserRepository userRepository, ICredentialRepository credentialRepository)
        {
            AccessRepository = accessRepository;
            UserRepository = userRepository;
            CredentialRepository = credentialRepository;
        }

        public ActionResult Index(UnauthorizedAccessListViewModel model)
        {
            // A missing page number means page 1. The device is loaded with each record, and
            // sorting happens before paging, so page 1 holds the latest accesses.
            model.List = AccessRepository.All(e => e.Device).OrderByDescending(e => e.AccessTime).ToPagedList(model.Page ?? 1, 25);
            return View(model);
        }

        public ActionResult Assign(long userId, string value, UnauthorizedAccessSource source)
        {
            var result = "fail";
            var item = UserRepository.Get(userId);
            if (item != null)
            {
                // Barcode sources become barcode credentials, and every other source becomes a
                // card credential.
                CredentialType type = source == UnauthorizedAccessSource.Barcode ? CredentialType.Barcode : CredentialType.Card;
                var credential = new Credential(item, type, value);
                try
                {
                    CredentialRepository.Update(credential);
                    // The result is set before the access delete, so if Delete(value) throws, the
                    // call still answers ok and the access record stays.
                    result = "ok";
                    AccessRepository.Delete(value);
                }
                catch (Exception e)
                {
                    Log.Error("Error during assigning unauthorized item: {0}", e);
                }
            }
            return Json(result);
        }

        [HttpPost, HandleWebException]
        public JsonResult Delete(long id)
        {
            var item = AccessRepository.Get(id);
            try
            {
                AccessRepository.Delete(item);
                return Json(new { id });
            }
            catch (Exception e)
            {
                Log.Error("Error during deleting unauthorized access. {0}", e);
                throw new WebException(string.Format(__("Unauthorized access '{0}' has not been deleted!"), item.Value));
            }
        }
    }
}
