using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Web.Helpers;
using ZenmeBex.Web.Models;

namespace ZenmeBex.Web.Controllers
{
    /// <summary>
    /// Groups give their members a web interface, device operations, scan flows, print connectors
    /// and projects. Group 1 is everyone's group; another group keeps only what differs from it
    /// (GroupEvaluate). The POST actions answer with JSON for the client script.
    /// </summary>
    [Authorize(Roles = "Admin")]
    public class GroupController : BaseController
    {
        private readonly IGroupRepository _groupRepo;
        private readonly IUserRepository _userRepo;
        private readonly IDepartmentRepository _departmentRepo;
        private readonly IScanFlowRepository _flowRepo;
        private readonly IDestinationRepository _destinationRepo;
        private readonly IProjectRepository _projectRepo;

        public GroupController(IGroupRepository groupRepo, IUserRepository userRepo, IDepartmentRepository departmentRepo,
            IScanFlowRepository flowRepo, IDestinationRepository destinationRepo, IProjectRepository projectRepo)
        {
            _groupRepo = groupRepo;
            _userRepo = userRepo;
            _departmentRepo = departmentRepo;
            _flowRepo = flowRepo;
            _destinationRepo = destinationRepo;
            _projectRepo = projectRepo;
        }

        public ActionResult Index()
        {
            return View(_groupRepo.All().OrderBy(e => e.Name).ToList());
        }

        public ActionResult Create()
        {
            return View(EditModel(new Group()));
        }

        [HttpPost]
        public ActionResult Create(GroupEditViewModel model)
        {
            return Save(new Group(), model);
        }

        public ActionResult Edit(long id)
        {
            return View(EditModel(_groupRepo.Get(id)));
        }

        [HttpPost]
        public ActionResult Edit(long id, GroupEditViewModel model)
        {
            return Save(_groupRepo.Get(id), model);
        }

        /// <summary>
        /// What the user may use through its own and its department's groups.
        /// </summary>
        public ActionResult Access(long id)
        {
            return View(new GroupEvaluate(_userRepo, _groupRepo, id));
        }

        /// <summary>
        /// Everyone's group is measured against the unsaved empty group, so it keeps its own
        /// operations and relations as they are.
        /// </summary>
        private Group Everyone(Group group)
        {
            return group.Id == 1 ? Group.DefaultEveryone : _groupRepo.Get(1);
        }

        private GroupEditViewModel EditModel(Group group)
        {
            return new GroupEditViewModel(group, Everyone(group))
            {
                Flows = _flowRepo.All().ToList(),
                Connectors = _destinationRepo.All().ToList(),
                Projects = _projectRepo.All().ToList()
            };
        }

        private ActionResult Save(Group group, GroupEditViewModel model)
        {
            var everyone = Everyone(group);
            group.Name = model.Group.Name;
            group.Description = model.Group.Description;
            group.Interface = model.Group.Interface;
            group.Operations = model.ToOperations();
            // The form has members only for such groups; directory groups get theirs from the import.
            if (group.Id != 1 && string.IsNullOrEmpty(group.Dn))
            {
                Replace(group.Users, model.Group.Users.Select(e => _userRepo.Get(e.Id, 2)));
                Replace(group.Departments, model.Group.Departments.Select(e => _departmentRepo.Get(e.Id, false)));
            }
            Replace(group.Flows, Differing(_flowRepo.All(), model.AllowedFlows, everyone.Flows));
            Replace(group.Connectors, Differing(_destinationRepo.All(), model.AllowedConnectors, everyone.Connectors));
            Replace(group.Projects, Differing(_projectRepo.All(), model.AllowedProjects, everyone.Projects));
            _groupRepo.Update(group);
            return Json(new { success = true });
        }

        /// <summary>
        /// The allowed items that everyone lacks and everyone's items that are not allowed.
        /// </summary>
        private static IEnumerable<T> Differing<T>(IQueryable<T> all, long[] allowed, IList<T> everyone) where T : IBaseEntity
        {
            allowed = allowed ?? new long[0];
            return all.ToList().Where(e => allowed.Contains(e.Id) != everyone.Any(x => x.Id == e.Id));
        }

        private static void Replace<T>(IList<T> list, IEnumerable<T> items)
        {
            var kept = items.ToList();
            list.Clear();
            kept.ForEach(list.Add);
        }
    }
}
