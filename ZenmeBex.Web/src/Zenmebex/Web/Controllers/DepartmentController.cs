/*
 * Handles administrator management of departments and of which groups list each department,
 * returning views for the list and edit forms and JSON results for posted changes. Department
 * records go through the department repository, and group membership is changed by editing each
 * group's Departments collection and saving it through the group repository. User counts from the
 * user repository decide whether a department may be deleted. Department id 1 is treated as the
 * default and is never deleted here, and group id 1 is left out of the group choices.
 */
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Web.Helpers;
using System;
using System.Linq;
using System.Web.Mvc;
using ZenmeBex.Web.Models;


namespace ZenmeBex.Web.Controllers
{
    [Authorize(Roles = "Admin")]
    public class DepartmentController : BaseController
    {
        /// <summary>
        /// Injected through the constructor and shared by every action; the controller does not
        /// create or dispose them.
        /// </summary>
        private readonly IDepartmentRepository _departmentRepository;
        private readonly IUserRepository _userRepository;
        private readonly IGroupRepository _groupRepo;

        public DepartmentController(IDepartmentRepository departmentRepository, IUserRepository userRepository, IGroupRepository groupRepo)
        {
            _departmentRepository = departmentRepository;
            _userRepository = userRepository;
            _groupRepo = groupRepo;
        }


        /// <summary>
        /// Builds the list view, narrowed by the optional name filter and sorted by title.
        /// </summary>
        public ActionResult Index(DepartmentListViewModel model)
        {

            var departments = _departmentRepository.AllWithCount();

            // The filter keeps titles that begin with the given text, using the default
            // case-sensitive StartsWith, so "Sal" matches "Sales" but not "sales"; an empty or
            // null filter keeps every department.
            if (!string.IsNullOrEmpty(model.Name))
                departments = departments.Where(e => e.Title.StartsWith(model.Name)).ToList();

            model.Departments = departments.OrderBy(e => e.Title).ToList();

            // Only groups with an id above 1 and an empty Dn are offered for bulk assignment.
            model.AddGroups(_groupRepo.All().Where(e => e.Id > 1 && string.IsNullOrEmpty(e.Dn)).OrderBy(e => e.Name).ToList());

            return View(model);
        }


        public ActionResult Create()
        {
            // The form's group choices leave out group id 1.
            ViewData["groups"] = _groupRepo.All().Where(d => d.Id != 1).ToList();
            return View(new Department());
        }


        [AcceptVerbs(HttpVerbs.Post)]
        [HandleWebException]
        public ActionResult Create(Department department, long[] GroupIds)
        {
            try
            {
                // The new department is saved through Update, and this happens before any group is
                // linked to it.
                _departmentRepository.Update(department);
                // A missing or empty GroupIds array skips linking, so the department is created
                // with no groups.
                if (GroupIds != null && GroupIds.Count() > 0)
                {
                    foreach (var g in _groupRepo.All().Where(g => GroupIds.Contains(g.Id)).ToList())
                    {
                        g.Departments.Add(department);
                        _groupRepo.Update(g);
                    }
                }
                return Json(new
                    {
                        success = true
                    });
            }
            catch (NotUniqueException ex)
            {
                // A duplicate-name failure is reported as a JSON result using the exception's
                // Value, instead of being rethrown.
                return Json(new
                {
                    success = false,
                    message = string.Format(__("Cannot create department {0} because department with same name already exists."), ex.Value)
                });
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Error during creating department.");
                // Any other failure is logged and turned into a WebException carrying the posted
                // title.
                throw new WebException(string.Format(__("Cannot create department {0}."), department.Title));
            }
        }


        public ActionResult Edit(int id)
        {
            ViewData["groups"] =  _groupRepo.All().Where(d => d.Id != 1).ToList();
            return View(_departmentRepository.Get(id, true));
        }


        [AcceptVerbs(HttpVerbs.Post)]
        [HandleWebException]
        public ActionResult Edit(long id, Department department, long[] GroupIds)
        {
            try
            {
                // Changes are made to the stored department, not to the posted object; the posted
                // object is only used for the title in the error message.
                var d = _departmentRepository.Get(id, true);
                
                // Each group is brought in line with GroupIds: for example, if d is in groups 2
                // and 3 and GroupIds is {3, 4}, group 2 drops it, group 3 keeps it and group 4
                // gains it.
                foreach (var g in _groupRepo.All().ToList())
                {
                    if (g.Departments.Contains(d))
                    {
                        // A null or empty GroupIds removes the department from every group that
                        // lists it.
                        if(GroupIds == null || GroupIds.Count() <= 0 || !GroupIds.Contains(g.Id))
                        {
                            g.Departments.Remove(d);
                            _groupRepo.Update(g);
                        }
                    }
                    // This check runs after a possible removal, but a removal only happens when
                    // the group is absent from GroupIds, so a group cannot be removed and then
                    // added again in one pass.
                    if(!g.Departments.Contains(d) && GroupIds != null && GroupIds.Count() > 0 && GroupIds.Contains(g.Id))
                    {
                        g.Departments.Add(d);
                        _groupRepo.Update(g);
                    }
                }

                // Posted form values are copied onto the stored department only after the group
                // changes have been saved.
                UpdateModel(d);
                _departmentRepository.Update(d);
                return Json(new
                {
                    success = true
                });
            }
            catch (NotUniqueException)
            {
                // Unlike Create, this message fills the name placeholder with an empty string.
                return Json(new
                {
                    success = false,
                    message = string.Format(__("Cannot update department {0} because department with same name already exists."), "")
                });
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Error during updating department.");
                throw new WebException(string.Format(__("Cannot update department {0}."), department.Title));
            }
        }


        [AcceptVerbs(HttpVerbs.Post)]
        public JsonResult Delete(long id)
        {
            // The default department is refused before any lookup.
            if (id == 1L)
            {
                return Json(new
                    {
                        success = false,
                        message = __("Default department cannot be deleted!")
                    });
            }

            // Deletion is allowed only when no user returned by All(0) belongs to this department.
            var userCount = _userRepository.All(0).Count(e => e.Department.Id == id);
            var department = _departmentRepository.Get(id, true);

            if (userCount == 0)
            {
                try
                {
                    _departmentRepository.Delete(department);

                    return Json(new
                    {
                        success = true,
                        message = string.Format(__("Department '{0}' has been successfully deleted!"), department.Title)
                    });
                }
                catch (Exception ex)
                {
                    Log.Error(ex, "Error during deleting department.");
                    return Json(new
                    {
                        success = false,
                        message = string.Format(__("Department '{0}' has not been deleted!"), department.Title)
                    });
                }
            }
            else
            {
                return Json(new
                {
                    success = false,
                    message = string.Format(__("Department '{0}' cannot be deleted because it still contains {1} users!"), department.Title, userCount)
                });
            }
        }

        /// <summary>
        /// Deletes several departments in the order given and stops at the first one that fails.
        /// </summary>
        [AcceptVerbs(HttpVerbs.Post)]
        public JsonResult DeleteMlt(long[] ids)
        {
            // A null array is refused, but an empty array skips the loop and reports success.
            if (ids == null)
            {
                return Json(new
                {
                    success = false,
                    message = __("No departments were selected!")
                });
            }

            foreach (var id in ids)
            {
                // Earlier ids in the array stay deleted when a later one fails: for ids {5, 1, 7},
                // department 5 is deleted, id 1 ends the request with an error, and 7 is never
                // reached.
                if (id == 1L)
                {
                    return Json(new
                    {
                        success = false,
                        message = __("Default department cannot be deleted!")
                    });
                }

                var userCount = _userRepository.All(0).Count(e => e.Department.Id == id);
                var department = _departmentRepository.Get(id, true);

                if (userCount == 0)
                {
                    try
                    {
                        _departmentRepository.Delete(department);
                    }
                    catch (Exception ex)
                    {
                        Log.Error(ex, "Error during deleting department.");
                        return Json(new
                        {
                            success = false,
                            message = string.Format(__("Department '{0}' has not been deleted!"), department.Title)
                        });
                    }
                }
                else
                {
                    return Json(new
                    {
                        success = false,
                        message = string.Format(__("Department '{0}' cannot be deleted because it still contains {1} users!"), department.Title, userCount)
                    });
                }
            }
            return Json(new
            {
                success = true,
                message = __("Selected departments has been successfully deleted!")
            });
        }

        /// <summary>
        /// Adds or removes every listed department in every listed group, depending on whether type
        /// is "add" or "rem".
        /// </summary>
        [AcceptVerbs(HttpVerbs.Post)]
        public JsonResult AssignGroups(long[] departments, long[] groups, string type)
        {
            if(departments == null || groups == null)
            {
                return Json(new
                {
                    success = false,
                    message = __("No departments/groups were selected!")
                });
            }

            try
            {
                // Each group is saved once for every department actually added or removed; a
                // department that is already in the right state is skipped.
                foreach (var g in groups)
                {
                    var group = _groupRepo.Get(g);
                    foreach (var depId in departments)
                    {
                        // Any type other than "add" or "rem" changes nothing but still reaches the
                        // success result.
                        if (type == "add")
                        {
                            if (group.Departments.Where(e => e.Id == depId).Count() <= 0)
                            {
                                group.Departments.Add(_departmentRepository.Get(depId, true));
                                _groupRepo.Update(group);
                            }
                        }
                        else if (type == "rem")
                        {
                            if (group.Departments.Where(e => e.Id == depId).Count() > 0)
                            {
                                group.Departments.Remove(_departmentRepository.Get(depId, true));
                                _groupRepo.Update(group);
                            }
                        }
                    }
                }
            }catch(Exception ex)
            {
                // Changes saved before the exception stay in place, so part of the request may
                // already have been applied when this failure is returned.
                Log.Warn(ex, "Error during editing of departments' groups.");
                return Json(new
                {
                    success = false,
                    message = __("Groups were not edited. Please, try it again.")
                });
            }
            return Json(new
            {
                success = true,
                message = __("Groups were successfuly edited for selected departments.")
            });

        }

        /// <summary>
        /// Deletes every department except the default that has no users, then returns to the list.
        /// </summary>
        [AcceptVerbs(HttpVerbs.Post)]
        public ActionResult Clean()
        {
            Log.Info("Removing empty departments");

            // The department list is copied with ToList before the loop, so deleting inside it
            // does not change the sequence being enumerated.
            foreach (var dept in _departmentRepository.All(true).ToList())
            {
                if (dept.Id != 1L && _userRepository.All(0).Count(e => e.Department.Id == dept.Id) == 0)
                {
                    Log.Info("Removing department {0}", dept.Title);
                    // There is no try/catch here, so an exception from Delete ends the request and
                    // leaves later departments unprocessed.
                    _departmentRepository.Delete(dept);
                }
            }

            return RedirectToAction("Index");
        }
    }
}
