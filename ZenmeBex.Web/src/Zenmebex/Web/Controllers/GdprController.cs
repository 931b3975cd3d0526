/*
 * Restricted to the Admin role, these GDPR actions list a user's jobs and copies and anonymize a
 * user. AnonymizeUser anonymizes the user's job data, then renames a soft-deleted user, replaces
 * their credentials with one numbered login and deletes them through the repository.
 */
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Web.Helpers;
using ZenmeBex.Web.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;

namespace ZenmeBex.Web.Controllers
{
    [Authorize(Roles = "Admin")]
    public class GdprController : BaseController
    {
        private IUserRepository _userRepo;
        private ICredentialRepository _credRepo;
        private IJobRepository _jobRepo;
        private ICopyRepository _copyRepo;

        public GdprController(IUserRepository userRepo, ICredentialRepository credRepo, IJobRepository jobRepo, ICopyRepository copyRepo)
        {
            _userRepo = userRepo;
            _credRepo = credRepo;
            _jobRepo = jobRepo;
            _copyRepo = copyRepo;
        }

        // GET: Gdpr
        public ActionResult Index()
        {
            return View();
        }

        public ActionResult ActivityLog(long id)
        {
            // Jobs are matched on the owner's id, while copies come from the copy repository's
            // GdprList for the same id.
            List<Job> jobs = _jobRepo.All().Where(e => e.Owner.Id == id).ToList();
            List<Copy> copies = _copyRepo.GdprList(id).ToList();

            GdprViewModel model = new GdprViewModel()
            {
                Jobs = jobs,
                Copies = copies,
            };

            return View(model);
        }

        public ActionResult AnonymizeUser(long id)
        {
            User user = _userRepo.Get(id, 2);
            if (user != null)
            {
                // Job data is anonymized for any user that is found, deleted or not.
                _jobRepo.AnonymizeData(user.Id);

                // Only users already marked deleted are renamed, and the surname check stops an
                // anonymized user from being renumbered.
                if (user.DeletedAt != null && user.Surname != "GDPR")
                {
                    // The number is the count of existing GDPR users plus one, so four existing
                    // gives "Anonymouse 005" and login "gdpr005".
                    int gdprCount = _userRepo.All().Where(e => e.DeletedAt != null && e.Surname == "GDPR").Count();

                    user.Surname = "GDPR";
                    user.Name = String.Format("Anonymouse {0:000}", gdprCount + 1);

                    //Bei beutzern die Credentials entzerren
                    foreach (Credential c in user.Credentials.ToList())
                    {
                        _credRepo.Delete(c);
                        user.Credentials.Remove(c);
                    }

                    Credential cred = new Credential(user, CredentialType.Login, String.Format("gdpr{0:000}", gdprCount + 1));
                    user.Credentials.Add(cred);
                    
                    _userRepo.Delete(user);
                }
            }


            // The response is true even when no user was found or nothing was renamed.
            bool success = true;

            return Json(success, JsonRequestBehavior.AllowGet);
        }

    }
}
