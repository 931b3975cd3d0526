/*
 * Lets the logged-in user pick a project on the panel. Index builds a paged list of the projects
 * GroupEvaluate grants the user, ordered by code then name and narrowed by a first-letter filter
 * and a text search. ProjectSelected renders the choice together with the user id and the device's
 * IsVersaLink flag. The access-rights check is overridden so that it always passes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using NLog;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Enums;
using ZenmeBex.Contracts.HelperObjects;
using ZenmeBex.Contracts.Utils;
using ZenmeBex.Web.Areas.Mfp.Models;
using ZenmeBex.Web.Controllers;
using ZenmeBex.Web.Helpers;
using ZenmeBex.Web.License;
using ZenmeBex.Web.Models;

namespace ZenmeBex.Web.Areas.Mfp.Controllers
{
	public class ProjectController : BaseMfpController
	{
		private IUserRepository _userRepo;
		private IGroupRepository _groupRepo;

		public ProjectController(IUserRepository userRepo, IGroupRepository groupRepo, IDeviceRepository deviceRepository,
			IJobRepository jobRepository, LicenseInfo license)
			: base(deviceRepository, jobRepository, license)
		{
			_userRepo = userRepo;
			_groupRepo = groupRepo;
		}

		public ActionResult Index(string key, int? page, string filter, string search)
		{
			var model = PrepareListSelect(key, page.GetValueOrDefault(), filter, search);
			return View(model);
		}

		private ListSelectViewModel PrepareListSelect(string key, int page, string filter = null, string search = null)
		{
			int perPage = ScreenResolutionHelper.ListItemsPerPage(Device.Resolution);
			var ge = new GroupEvaluate(_userRepo, _groupRepo, LoggedUser.Id);
			IQueryable<Project> projects = ge.Projects().AsQueryable().OrderBy(e => e.Code).ThenBy(e => e.Name);
			if (!string.IsNullOrEmpty(filter))
			{
				var firstLetters = filter.Split(',');
				// The filter is a comma-joined list of first letters of the project code.
				projects = projects.Where(x => firstLetters.Contains(x.Code.Substring(0, 1)));
			}
			if (!string.IsNullOrEmpty(search))
			{
				// Search is a substring match on either the code or the name.
				projects = projects.Where(x => x.Code.Contains(search) || x.Name.Contains(search));
			}

			var sum = projects.Count();
			var list = projects.Skip(page * perPage).Take(perPage).ToList().Select(e => new MyListItem()
			{
				Value = e.Id.ToString(),
				Text = e.Name,
				Info = e.Code
			});

			// Next is offered while items remain beyond this page: page 1 at 10 per page with 25
			// projects gives 10+10=20 < 25.
			bool enableNext = ((page * perPage) + perPage < sum);
			// Filter letters come from all granted projects, not only the filtered ones, so the
			// letter bar stays complete whatever filter or search is applied.
			var filters = ge.Projects().Select(x => x.Code.Substring(0, 1)).Distinct().ToList();

			var scanParameter = new ScanParameterConfiguration();
			// The list reuses ListSelectViewModel by presenting itself as a Project scan parameter
			// with key "project" and id 0.
			scanParameter.Parameter = new ScanParameter() { Type = ScanParameterType.Project, Id = 0, Key = "project", Title = "Project" };
			return new ListSelectViewModel(scanParameter, list.ToList(), filters) { Page = page, Filter = filter, Search = search, EnableNext = enableNext };
		}

		public ActionResult ProjectSelected(string key, long selected)
		{
			var model = new ProjectSelectedViewModel()
			{
				Project = selected,
				UserId = LoggedUser.Id,
				IsVersaLink = Device.IsVersaLink()
			};
			return View(model);
		}

		#region Overriding filters implementation

		protected override bool CheckAccessRights(Device device, AccessInfo accessInfo)
		{
			return true;
		}

		#endregion
	}
	
}
