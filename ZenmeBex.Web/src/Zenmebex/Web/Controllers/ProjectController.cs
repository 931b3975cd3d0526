/*
 * Lists, creates, edits and imports project codes, and keeps each project's groups. Create and
 * Edit answer with JSON. A taken code gives success false with a message. Any other failure is
 * logged and thrown again as a WebException for HandleWebException. Group 1 is never offered as a
 * selectable group. EditModel turns its membership into the EnabledForEveryone flag, and SetGroups
 * turns the flag back into membership.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using CsvHelper;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Web.Helpers;
using ZenmeBex.Web.Models;

namespace ZenmeBex.Web.Controllers
{
    /// <summary>
    /// The administration's project codes and the groups that may use them. Group 1 (everyone)
    /// stands for "enabled for everyone".
    /// </summary>
    [Authorize(Roles = "Admin")]
    public class ProjectController : BaseController
    {
        private readonly IProjectRepository _projectRepo;
        private readonly IGroupRepository _groupRepo;

        public ProjectController(IProjectRepository projectRepo, IGroupRepository groupRepo)
        {
            _projectRepo = projectRepo;
            _groupRepo = groupRepo;
        }

        public ActionResult Index(ProjectListViewModel model)
        {
            var query = _projectRepo.All();
            if (!string.IsNullOrEmpty(model.Code))
                query = query.Where(e => e.Code.Contains(model.Code));
            if (!string.IsNullOrEmpty(model.Name))
                query = query.Where(e => e.Name.Contains(model.Name));
            model.Projects = query.OrderBy(e => e.Code).ToList();
            return View(model);
        }

        public ActionResult Create()
        {
            return View(EditModel(new Project()));
        }

        [HttpPost]
        [HandleWebException]
        public ActionResult Create(Project project, long[] selectedGroups, bool enabledForEveryone = false)
        {
            // The code is checked before anything changes, so a refused project is never saved.
            if (_projectRepo.All().Any(e => e.Code == project.Code))
            {
                return Json(new { success = false, message = string.Format(__("Cannot create project {0} because project with same code already exists."), project.Code) });
            }
            try
            {
                // SetGroups clears the list before filling it, so the list must exist first.
                project.Group = new List<Group>();
                SetGroups(project, selectedGroups, enabledForEveryone);
                _projectRepo.Update(project);
                return Json(new { success = true });
            }
            catch (Exception e)
            {
                Log.Error(e, "Error during creating project.");
                throw new WebException(string.Format(__("Cannot create project {0}."), project.Code));
            }
        }

        public ActionResult Edit(long id)
        {
            return View(EditModel(_projectRepo.Get(id)));
        }

        [HttpPost]
        [HandleWebException]
        public ActionResult Edit(long id, Project project, long[] selectedGroups, bool enabledForEveryone = false)
        {
            var stored = _projectRepo.Get(id);
            // Keeping the same code is always allowed. Only a changed code is checked against the
            // others, so a project never clashes with itself.
            if (project.Code != stored.Code && _projectRepo.All().Any(e => e.Code == project.Code))
            {
                return Json(new { success = false, message = string.Format(__("Cannot update project {0} because project with code '{1}' already exists."), stored.Code, project.Code) });
            }
            try
            {
                // The form's values are copied onto the stored entity, so fields the form does not
                // carry keep their stored values.
                stored.Code = project.Code;
                stored.Name = project.Name;
                stored.Description = project.Description;
                SetGroups(stored, selectedGroups, enabledForEveryone);
                _projectRepo.Update(stored);
                return Json(new { success = true });
            }
            catch (Exception e)
            {
                Log.Error(e, "Error during updating project.");
                throw new WebException(string.Format(__("Cannot update project {0}."), project.Code));
            }
        }

        /// <summary>
        /// Projects from a CSV file (Code, Name, Description after a header line): a known code
        /// gets the file's name and description, an unknown one is added.
        /// </summary>
        [HttpPost]
        public ActionResult Import(HttpPostedFileBase file)
        {
            if (file != null)
            {
                List<Project> records;
                // The whole file is read through ProjectMapping into the list before any project
                // is written.
                using (var csv = new CsvReader(new StreamReader(file.InputStream)))
                {
                    csv.Configuration.RegisterClassMap<ProjectMapping>();
                    records = csv.GetRecords<Project>().ToList();
                }
                foreach (var record in records)
                {
                    // When no project has the code, the record itself becomes the new project.
                    // Either way it is set active. For example, a row with an existing code
                    // renames that project and makes it active again.
                    var project = _projectRepo.All(false).FirstOrDefault(e => e.Code == record.Code) ?? record;
                    project.Name = record.Name;
                    project.Description = record.Description;
                    project.Active = true;
                    _projectRepo.Update(project);
                }
            }
            // A request without a file just returns to the list.
            return RedirectToAction("Index");
        }

        private ProjectViewModel EditModel(Project project)
        {
            // A new project has no group list, which counts as no groups and not enabled for
            // everyone.
            var groups = project.Group ?? new List<Group>();
            return new ProjectViewModel(project)
            {
                Groups = _groupRepo.All().Where(e => e.Id != 1).OrderBy(e => e.Name).ToList(),
                SelectedGroups = groups.Where(e => e.Id != 1).Select(e => e.Id).ToArray(),
                EnabledForEveryone = groups.Any(e => e.Id == 1)
            };
        }

        private void SetGroups(Project project, long[] selectedGroups, bool enabledForEveryone)
        {
            // A group 1 among the selected ids is dropped, so only the flag decides it. For
            // example, selected {1, 5, 7} gives {5, 7} with the flag off and {5, 7, 1} with it on.
            var ids = (selectedGroups ?? new long[0]).Where(e => e != 1).ToList();
            if (enabledForEveryone)
                ids.Add(1);
            project.Group.Clear();
            // Ids that match no group are simply left out.
            foreach (var group in _groupRepo.All().Where(e => ids.Contains(e.Id)).ToList())
            {
                project.Group.Add(group);
            }
        }
    }
}
