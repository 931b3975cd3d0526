/*
 * Generates new PINs for the users of one department and mails each PIN to that user's e-mail
 * credential. The GET action shows the form with translated default subject and body. The POST
 * action filters the department's users, creates a PIN for each through PinGenerator, sends the
 * mail through NotifyHelper and reports how many users it handled. Both actions pass their model
 * through Prepare, which puts the department list into ViewData for the view.
 */
using System.Linq;
using System.Web.Mvc;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Utils;
using ZenmeBex.Web.Helpers;
using ZenmeBex.Web.Models;

namespace ZenmeBex.Web.Controllers
{
    /// <summary>
    /// Operations on many users at once: PINs for the users of a department, each sent to the
    /// user's e-mail with the given subject and body ({0} is the PIN).
    /// </summary>
    [Authorize(Roles = "Admin")]
    public class UserMassActionController : BaseController
    {
        private readonly IUserRepository _userRepo;
        private readonly ICredentialRepository _credentialRepo;
        private readonly IDepartmentRepository _departmentRepo;
        private readonly NotifyHelper _notifier;

        public UserMassActionController(IUserRepository userRepo, ICredentialRepository credentialRepo, IDepartmentRepository departmentRepo, Config config)
        {
            _userRepo = userRepo;
            _credentialRepo = credentialRepo;
            _departmentRepo = departmentRepo;
            // Each controller instance builds its own notifier from the mail settings of the
            // configuration.
            _notifier = new NotifyHelper(config.Mail);
        }

        public ActionResult Index()
        {
            return View(Prepare(new MassPinGenerationViewModel(__("Your new PIN to ZenmeBex"),
                __("Your new PIN code to access the ZenmeBex is: {0}. You can use it to log into the device, or assign an identification card to your account."))));
        }

        [HttpPost]
        public ActionResult Index(MassPinGenerationViewModel model)
        {
            // Only the department filter runs before ToList; the credential checks run on the
            // loaded users. With OnlyWithoutPin set, a user holding any PIN credential is dropped.
            // With both flags clear, every user of the department stays.
            var users = _userRepo.All().Where(e => e.Department.Id == model.DepartmentId).ToList()
                .Where(e => !(model.OnlyWithoutPin && e.Credentials.Any(c => c.Type == CredentialType.PIN)))
                .Where(e => !(model.OnlyWithoutCard && e.Credentials.Any(c => c.Type == CredentialType.Card)))
                .ToList();
            foreach (var user in users)
            {
                // A PIN is made even for users without an e-mail credential; they get no mail.
                var pin = PinGenerator.GeneratePin(user, _credentialRepo, model.Length);
                var email = user.Credentials.FirstOrDefault(e => e.Type == CredentialType.Email);
                if (email != null)
                {
                    _notifier.Notify(email.Value, model.Subject, string.Format(model.Body ?? string.Empty, pin));
                }
            }
            // The count covers every filtered user, including those who got no mail.
            ViewBag.Message = string.Format(__("PIN has been generated for {0} users."), users.Count);
            return View(Prepare(model));
        }

        private MassPinGenerationViewModel Prepare(MassPinGenerationViewModel model)
        {
            ViewData["departments"] = _departmentRepo.All().OrderBy(e => e.Title).ToList();
            return model;
        }
    }
}
