/*
 * Lets a user pick themselves from a paged list ordered by surname on a device whose method is
 * NoAuthentication, then logs them in by id with no credential. Both actions send any other device
 * back to the authentication controller. The letter filter offered comes from GetLetters and is
 * checked against it before use.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Web.Areas.Mfp.Models;
using ZenmeBex.Web.Helpers;
using ZenmeBex.Web.License;
using ZenmeBex.Web.Mfp.Models;

namespace ZenmeBex.Web.Areas.Mfp.Controllers
{
    public class NoAuthenticationAuthenticationController : BaseAuthenticationController
    {
        private readonly IUserRepository _repository;
        private readonly IAuthenticationService _service;

        public NoAuthenticationAuthenticationController(IGroupRepository groupRepo, IDeviceRepository deviceRepo, IJobRepository jobRepo,
                                              IUserRepository userRepo, IAuthenticationService authenticationService, LicenseInfo license)
            : base(groupRepo, deviceRepo, jobRepo, license)
        {
            _repository = userRepo;
            _service = authenticationService;
        }

        public ActionResult Index(int? page, string userFilter)
        {
            if(Device.AuthenticationMethod != AuthenticationMethods.NoAuthentication)
            {
                return RedirectToAction("index", "authentication");
            }
            var letters = GetLetters();
            // A filter that is not among the offered entries restarts the list unfiltered.
            if(!string.IsNullOrEmpty(userFilter) && !letters.Contains(userFilter))
            {
                return RedirectToAction("index");
            }
            var model = new AuthenticationViewModel(page ?? 0, letters, userFilter);
            var itemsPerPage = ScreenResolutionHelper.ListItemsPerPage(Device.Resolution);
            IQueryable<User> query = _repository.All().OrderBy(e => e.Surname).ThenBy(e => e.Name);
            if (!string.IsNullOrEmpty(userFilter))
            {
                // An entry may hold several letters joined by commas; a surname matches when its
                // first letter is any of them.
                var firstLetters = userFilter.Split(',');
                query = query.Where(x => firstLetters.Contains(x.Surname.Substring(0, 1)));
            }
            var totalLength = query.Count();
            model.Users = query
                .Skip(model.Page * itemsPerPage)
                .Take(itemsPerPage)
                .AsEnumerable();
            // Example: with 30 users and 8 per page, page 2 shows items 17–24, and 16+8=24 < 30
            // enables Next. On page 3, 24+8=32 is not below 30, so Next is off.
            model.EnableNext = ((model.Page * itemsPerPage) + itemsPerPage) < totalLength;
            return View(model);
        }

        public ActionResult Login(long id)
        {
            if(Device.AuthenticationMethod != AuthenticationMethods.NoAuthentication)
            {
                return RedirectToAction("index", "authentication");
            }
            var user = _service.Login(id);
            // An unknown id returns to the list.
            if(user != null)
            {
                PersistUserSession(user);                
                return RedirectToAction("index", DefaultController());
            }
            return RedirectToAction("index");
        }

        private IList<string> GetLetters()
        {
            // Empty surnames are skipped so the first-letter substring always has a character to
            // take.
            return Models.ListHelper.Pack(
                _repository.All().Where(x => x.Surname.Length > 0).Select(x => x.Surname.Substring(0, 1)).Distinct().ToList());
        }
    }
}
