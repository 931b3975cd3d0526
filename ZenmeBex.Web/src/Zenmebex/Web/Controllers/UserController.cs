/*
 * Administers users: a filtered, sorted and paged list whose sort and page size persist in a
 * cookie, create and edit forms answered with JSON, deletion, password and PIN mail, bulk group
 * assignment and the import settings. Create and Edit pass posted credentials through
 * ValidateCredentials, which drops empty values, deletes removed originals and checks uniqueness,
 * then MergeCredentials, and afterwards hand login and card values to RemoveUnauthorizedAccesses.
 * Both also check a DefaultProject credential against the active projects that GroupEvaluate
 * grants the user.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Utils;
using ZenmeBex.Web.Helpers;
using ZenmeBex.Web.Models;
using Newtonsoft.Json;
using PagedList;

namespace ZenmeBex.Web.Controllers
{
    [Authorize(Roles = "Admin")]
    public class UserController : BaseController
    {

        private IUserRepository UserRepository { get; set; }
        private IDepartmentRepository DepartmentRepository { get; set; }
        private ICredentialRepository CredentialRepository { get; set; }
        private IEventLogRepository AccessRepository { get; set; }
        private IGroupRepository GroupRepo { get; set; }
        /// <summary>
        /// Shared configuration; AutoImportSave replaces its AutoSync part and writes the whole
        /// object back.
        /// </summary>
        private readonly Config _config;

        /// <summary>
        /// Built from the mail settings in the constructor; Notify sends through it.
        /// </summary>
        public NotifyHelper Notifier { get; set; }
        public UserController(IUserRepository userRepository,
            IDepartmentRepository departmentRepository,
            ICredentialRepository credentialRepository,
            IEventLogRepository accessRepository,
            IGroupRepository groupRepo,
            Config config)
        {
            UserRepository = userRepository;
            DepartmentRepository = departmentRepository;
            CredentialRepository = credentialRepository;
            AccessRepository = accessRepository;
            GroupRepo = groupRepo;
            _config = config;
            Notifier = new NotifyHelper(_config.Mail);
        }

        //
        // GET: /User/

        public ActionResult Index(UserListViewModel model)
        {
            // "Def" means the request chose no sort. The cookie written at the end of the previous
            // request then restores sort field, direction and page size, and without a cookie the
            // list sorts by Surname.
            if (model.SortField == "Def")
            {
                if (Request.Cookies["userTabSort"] != null)
                {
                    // Missing properties in the cookie come back null from the dynamic object, so
                    // each falls back through its own default.
                    dynamic o = JsonConvert.DeserializeObject(Request.Cookies["userTabSort"].Value);
                    model.SortField = o.SortField ?? "Surname";
                    model.SortType = o.SortType ?? "asc";
                    model.PageSize = o.PageSize ?? 20;
                }
                else
                {
                    model.SortField = "Surname";
                }
            }
            var q = UserRepository.All(model.Display);

            // Filter
            if (!string.IsNullOrEmpty(model.Name)) q = q.Where(e => e.Name.Contains(model.Name));
            if (!string.IsNullOrEmpty(model.Surname)) q = q.Where(e => e.Surname.Contains(model.Surname));
            // Null or 0 means any department.
            if (model.Department != null && model.Department > 0) q = q.Where(e => e.Department.Id == model.Department);
            // The Login filter matches a substring of either a login or a card credential.
            if (!string.IsNullOrEmpty(model.Login)) q = q.Where(e => e.Credentials.Any(c => (c.Type == CredentialType.Login || c.Type == CredentialType.Card) && c.Value.Contains(model.Login)));
            if (!string.IsNullOrEmpty(model.Email)) q = q.Where(e => e.Credentials.Any(c => c.Type == CredentialType.Email && c.Value.Contains(model.Email)));
            if (!string.IsNullOrEmpty(model.Card)) q = q.Where(e => e.Credentials.Any(c => c.Type == CredentialType.Card && c.Value.Contains(model.Card)));

            // Sorting
            int type;
            // A numeric sort field names a CredentialType: for example "2" orders users by the
            // value of their first credential of type 2, and users without one sort by null.
            if (int.TryParse(model.SortField, out type))
            {
                if (model.SortType == "asc") q = q.OrderBy(e => e.Credentials.Where(c => c.Type == (CredentialType)type).Select(s => s.Value).FirstOrDefault());
                else q = q.OrderByDescending(e => e.Credentials.Where(c => c.Type == (CredentialType)type).Select(s => s.Value).FirstOrDefault());
            }
            else if (model.SortField == "Department")
                q = model.SortType == "asc" ? q.OrderBy(e => e.Department.Title) : q.OrderByDescending(e => e.Department.Title);
            else
                q = q.OrderBy(model.SortField, model.SortType);

            // Without a page or size in the request, page 1 with 20 rows is shown.
            model.Users = q.ToPagedList(model.Page ?? 1, model.PageSize ?? 20);
            model.AddDepartments(DepartmentRepository.All(active: true).OrderBy(e => e.Title).ToList());
            // Group 1 and groups with a Dn are not offered in the list's group choices.
            model.AddGroups(GroupRepo.All().Where(e => e.Id > 1 && string.IsNullOrEmpty(e.Dn)).OrderBy(e => e.Name).ToList());

            // Written on every request, so the next "Def" request restores this sort and page
            // size.
            var cookie = new HttpCookie("userTabSort")
            {
                Value = JsonConvert.SerializeObject(new { model.SortField, model.SortType, PageSize = model.PageSize ?? 20})
            };
            Response.Cookies.Add(cookie);
            return View(model);
        }

        /// <summary>
        /// A login or card handed in beforehand arrives as a prefilled credential on the new user.
        /// </summary>
        public ActionResult Create(string login, string card)
        {
            var user = new User();
            if (!string.IsNullOrEmpty(login))
                user.Credentials.Add(new Credential(CredentialType.Login, login));
            if (!string.IsNullOrEmpty(card))
                user.Credentials.Add(new Credential(CredentialType.Card, card));
            // Create offers only groups with an Id above 1 and no Dn, while Edit offers every
            // group with an Id above 1.
            return PartialView(new UserEditModel(user, DepartmentRepository.All(active: true).OrderBy(e => e.Title),
                GroupRepo.All().Where(e => e.Id > 1 && string.IsNullOrEmpty(e.Dn)).OrderBy(e => e.Name)));
        }

        [HttpPost]
        public ActionResult Create(UserEditModel model)
        {
            try
            {
                // Set User's Department
                model.User.Department = DepartmentRepository.Get(model.User.Department.Id, true);

                // Validate and add credentials
                var creds = ValidateCredentials(model.Credentials);
                model.User.Credentials = creds;

                //Save the user
                UserRepository.Update(model.User);

                // Each new login and card value is passed to the event log repository's Delete.
                RemoveUnauthorizedAccesses(creds);

                // Set User's groups
                if (model.SelectedGroups != null)
                {
                    // Each selected group is loaded, given the user and saved on its own.
                    foreach (var groupId in model.SelectedGroups)
                    {
                        var group = GroupRepo.Get(groupId);
                        group.Users.Add(model.User);
                        GroupRepo.Update(group);
                    }
                }

                // Evaluate the user rights and check settings
                var userDefProject = model.User.Credentials.Where(c => c.Type == CredentialType.DefaultProject).
                    FirstOrDefault();
                // A DefaultProject with a value must be the Code of an active project that the
                // user's groups grant. Otherwise it is removed and the user is saved again, and
                // the create still succeeds with a warning.
                if (userDefProject != null && userDefProject.Value!=null)
                {
                   var userGroupEvaluate = new GroupEvaluate(UserRepository, GroupRepo, model.User.Id);
                    if (userGroupEvaluate.Projects().Where(e => e.Active && (e.Code == userDefProject.Value)).FirstOrDefault() == null)
                    {
                        //If the set default project is not granted for user and exists try to delete it and update
                        List<Credential> updateCreds = model.User.Credentials.ToList();
                        // The first DefaultProject credential is taken out of the list. Because
                        // its Id is then absent, ValidateCredentials, given the user's credentials
                        // as originals, deletes it from the user and the repository before the
                        // merge.
                        updateCreds.Remove(updateCreds.Where(c => c.Type == CredentialType.DefaultProject).First());
                        var newCreds = ValidateCredentials(updateCreds, model.User.Credentials);
                        MergeCredentials(model.User, newCreds);
                        UserRepository.Update(model.User);
                        return Json(new { success = true, error = __("The user has been created, but the default project has not been set because user does not have rights to it."), errortype = "warning" });
                    }
                }

                return Json(new { success = true, error = __("User has been successfully created.") });
            }
            catch (NotUniqueException e)
            {
                // The exception names the clashing field, which is translated, and the value.
                return Json(new { success = false, error = string.Format(__("Cannot update {0} with value '{1}' because it is not unique."), __(e.Field), e.Value) });
            }
            catch (Exception e)
            {
                Log.Warn(e, "Error during creation of user {0}.", model.User.UserName);
                return Json(new { success = false, error = __("User has not been created.") });
            }
        }

        /// <summary>
        /// Only Card and Login credentials are handed on; other types are ignored.
        /// </summary>
        private void RemoveUnauthorizedAccesses(IEnumerable<Credential> creds)
        {
            var logins = creds.Where(e => e.Type == CredentialType.Card || e.Type == CredentialType.Login).Select(e => e.Value);
            foreach (var login in logins)
            {
                AccessRepository.Delete(login);
            }
        }

        public ActionResult Edit(int id)
        {
            var user = UserRepository.Get(id, level: 2);
            return PartialView(new UserEditModel(user,
                DepartmentRepository.All(active: true).OrderBy(e => e.Title), GroupRepo.All().Where(e => e.Id > 1).OrderBy(e => e.Name)));
        }

        [HttpPost]
        public ActionResult Edit(UserEditModel model)
        {
            // Loaded before the try so the catch can log the user's name.
            var toUpdate = UserRepository.Get(model.User.Id, 2);

            try
            {
                // Update users' groups
                foreach (var group in GroupRepo.All().ToList())
                {
                    if (model.SelectedGroups != null && model.SelectedGroups.Contains(group.Id))
                    {
                        //If not change nothing
                        if (group.Users.Where(e => e.Id == model.User.Id).Count() <= 0)
                        {
                            group.Users.Add(toUpdate);
                            GroupRepo.Update(group);
                        }
                    }
                    else
                    {
                        if (group.Users.Where(e => e.Id == model.User.Id).Count() > 0)
                        {
                            group.Users.Remove(toUpdate);
                            GroupRepo.Update(group);
                        }
                    }
                        
                }

                // Evaluate the user rights and check settings
                var userDefProject = model.Credentials.Where(c => c.Type == CredentialType.DefaultProject).
                    First();
                // A null value means no default project is set, so the check is skipped.
                if (userDefProject.Value != null)
                {
                    var userGroupEvaluate = new GroupEvaluate(UserRepository, GroupRepo, model.User.Id);
                    if (userGroupEvaluate.Projects().Where(e => e.Active && (e.Code == userDefProject.Value)).FirstOrDefault() == null)
                    {
                        //If the set default project is not granted for user and exists try to delete it and update
                        if (toUpdate.Credentials.Where(c => c.Type == CredentialType.DefaultProject && c.Value==userDefProject.Value).FirstOrDefault()!=null)
                        {
                            List<Credential> updateCreds = toUpdate.Credentials.ToList();
                            updateCreds.Remove(updateCreds.Where(c => c.Type == CredentialType.DefaultProject).First());
                            var newCreds = ValidateCredentials(updateCreds, toUpdate.Credentials);
                            MergeCredentials(toUpdate, newCreds);
                            UserRepository.Update(toUpdate);
                        }
                        return Json(new { success = false, error = __("The user does not have rights to the selected project.") });
                    }
                }


                // The user's own fields are copied only after the group and project steps have
                // passed.
                toUpdate.Name = model.User.Name;
                toUpdate.Surname = model.User.Surname;
                toUpdate.DeletedAt = model.User.DeletedAt;

                toUpdate.Department = DepartmentRepository.Get(model.User.Department.Id, true);

                // With the stored credentials as originals, any web-editable credential other than
                // the password whose Id is missing from the post is deleted. For example, a stored
                // card with Id 7 that the form no longer sends is removed from the user and the
                // repository.
                var credentials = ValidateCredentials(model.Credentials, toUpdate.Credentials);
                MergeCredentials(toUpdate, credentials);
                UserRepository.Update(toUpdate);


                // Every posted login and card value is handed on, not only new ones.
                RemoveUnauthorizedAccesses(credentials);

                return Json(new { success = true, error = __("User has been successfully updated.") });
            }
            catch (NotUniqueException e)
            {
                return Json(new { success = false, error = string.Format(__("Cannot update {0} with value '{1}' because it is not unique."), __(e.Field), e.Value) });
            }
            catch (Exception e)
            {
                Log.Warn(e, "Error during update of user {0}.", toUpdate.UserName);
                return Json(new { success = false, error = __("User has not been created.") });
            }
        }

        /// <summary>
        /// Returns the posted credentials without empty values, after removing dropped originals
        /// from originalCredentials and checking the rest for uniqueness.
        /// </summary>
        IList<Credential> ValidateCredentials(IList<Credential> newCredentials, ICollection<Credential> originalCredentials = null)
        {
            // Drop empty credentials
            newCredentials = newCredentials.Where(e => !string.IsNullOrEmpty(e.Value)).ToList();

            // If save all the users credentials ensure deletion of the original credentials and unassignment from user
            if (originalCredentials != null)
            {
                foreach (var original in originalCredentials.ToList())
                {
                    // Passwords and types not editable on the web are never deleted here, because
                    // the form doesn't send them back.
                    if (newCredentials.All(f => f.Id != original.Id) && original.Type.EditableOnWeb() && original.Type != CredentialType.Password)
                    {
                        originalCredentials.Remove(original);
                        CredentialRepository.Delete(original);
                    }
                }
            }

            // Callers catch the NotUniqueException this check reports.
            CredentialRepository.CheckUniqueness(newCredentials);

            return newCredentials;
        }

        /// <summary>
        /// Credentials with a positive Id update the stored one's value, and the rest are appended.
        /// For example, posted {Id 5, "abc"} and {Id 0, "xyz"} change credential 5 to "abc" and add
        /// "xyz". A user with no credentials simply takes the list.
        /// </summary>
        private void MergeCredentials(User user, IList<Credential> credentials)
        {
            if (user.Credentials == null || user.Credentials.Count == 0)
            {
                user.Credentials = credentials;
                return;
            }
            foreach (var credential in credentials)
            {
                var original = user.Credentials.FirstOrDefault(e => e.Id > 0 && e.Id == credential.Id);
                if (original == null)
                    user.Credentials.Add(credential);
                else
                    original.Value = credential.Value;
            }
        }

        [HttpPost]
        public JsonResult Delete(long id)
        {
            // Id 1 is the default administrator and is never deleted.
            if (id == 1) return Json(new { success = false, error = __("Default administrator cannot be deleted!") });

            var user = UserRepository.Get(id, level: 0);
            try
            {
                UserRepository.Delete(user);
                return Json(new { success = true, error = String.Format(__("User '{0}' has been successfully deleted!"), user.UserName) });
            }
            catch
            {
                return Json(new { success = false, error = String.Format(__("User '{0}' has not been deleted!"), user.UserName) });
            }
        }

        [HttpPost]
        public JsonResult DeleteMlt(long[] ids)
        {
            // Users are deleted in order. Id 1 or the first failure ends the request, and the
            // users deleted before it stay deleted.
            foreach (var id in ids)
            {
                if (id == 1) return Json(new { success = false, error = __("Default administrator cannot be deleted!") });
                var user = UserRepository.Get(id, level: 0);
                try
                {
                    UserRepository.Delete(user);
                }
                catch
                {
                    return Json(new { success = false, error = String.Format(__("User '{0}' has not been deleted!"), user.UserName) });
                }
            }
            return Json(new { success = true, error = __("Selected users has been successfully deleted!") });
        }

        /// <summary>
        /// The password credential is created or overwritten and saved. With submitBtn "Send" it is
        /// also mailed, and success then reports whether the user has an email credential.
        /// </summary>
        [HttpPost]
        public JsonResult ResetPsswd(string submitBtn, string newPsswd, long pswUserId)
        {
            var toUpdate = UserRepository.Get(pswUserId, level: 2);
            bool success = true;
            string error = __("New password was saved successfuly.");
            try
            {
                var vreCred = toUpdate.Credentials.FirstOrDefault(e => e.Type == CredentialType.Password);
                if (vreCred == null)
                    toUpdate.Credentials.Add(new Credential(CredentialType.Password, newPsswd));
                else
                    vreCred.Value = newPsswd;
                UserRepository.Update(toUpdate);
                if (submitBtn == "Send")
                {
                    var bodyFormat = __("Your new password to access the ZenmeBex is: {0}. You can use it to log into the web interface or to a device.");
                    success = Notify(toUpdate, __("Your new password to ZenmeBex"), string.Format(bodyFormat, newPsswd));
                    error = __("New password was successfuly saved and sent to the user."); 
                }
            }
            catch(Exception e)
            {
                Log.Warn(e, "Error during password update of user {0}.", toUpdate.UserName);
                success = false;
                error = __("Password has not been updated. Please, try it again.");
            }
            return Json(new { success, error });
        }

        [HttpPost]
        public JsonResult ResendPin(long id)
        {
            bool success = true;
            string error = __("PIN was successfuly sent to the user.");
            var user = UserRepository.Get(id, level: 2);
            var subject = __("Your new PIN to ZenmeBex");
           var bodyFormat = __("Your new PIN code to access the ZenmeBex is: {0}. You can use it to log into the device, or assign an identification card to your account.");
            var pinCred = user.Credentials.FirstOrDefault(e => e.Type == CredentialType.PIN);
            if (pinCred != null)
            {
                success = Notify(user, subject, string.Format(bodyFormat, pinCred.Value));
                if (!success)
                    error = __("PIN has not been send to the user. Missing email or configuration."); 
            }
            else
            {
                success = false;
                error = __("This user has no PIN assigned yet."); 
            }
            return Json(new { success, error });
        }

        /// <summary>
        /// True once the message is handed to the notifier for the user's first email credential,
        /// and false when the user has none.
        /// </summary>
        private bool Notify(User user, string subject, string body)
        {
            var send = false;
            var emailCred = user.Credentials.FirstOrDefault(e => e.Type == CredentialType.Email);
            if (emailCred != null)
            {
                Notifier.Notify(emailCred.Value, subject, body);
                send = true;
            }
            return send;
        }


        /// <summary>
        /// type "add" adds each user missing from each group, and "rem" removes those in it. Any
        /// other value changes nothing and still reports success.
        /// </summary>
        [HttpPost]
        public JsonResult AssignGroups(long[] users, long[] groups, string type)
        {
            if (users == null || groups == null)
                return Json(new { success = false, error = __("No users/groups were selected!") });
            try
            {
                foreach (var groupId in groups)
                {
                    var group = GroupRepo.Get(groupId);
                    foreach (var userId in users)
                    {
                        if (type == "add")
                        {
                            if (group.Users.Where(e => e.Id == userId).Count() <= 0)
                            {
                                // Each change is saved at once, so a failure midway keeps the
                                // changes made before it.
                                group.Users.Add(UserRepository.Get(userId));
                                GroupRepo.Update(group);
                            }
                        }
                        else if (type == "rem")
                        {
                            if (group.Users.Where(e => e.Id == userId).Count() > 0)
                            {
                                group.Users.Remove(UserRepository.Get(userId));
                                GroupRepo.Update(group);
                            }
                        }
                    }
                }
            }
            catch(Exception e)
            {
                Log.Warn(e, "Error during editing of users' groups.");
                return Json(new { success = false, error = __("Groups were not edited. Please, try it again.") });
            }

            return Json(new { success = true, error = __("Groups were successfuly edited for selected users.") });
        }

        /// <summary>
        /// The view shows the import settings held in the configuration.
        /// </summary>
        public ActionResult Import()
        {
            return View(_config.Ads);
        }

        /// <summary>
        /// Barcode and Password rows are created read-only.
        /// </summary>
        public ActionResult NewCredential(CredentialType type)
        {
            var editable = type != CredentialType.Barcode && type != CredentialType.Password;
            return PartialView("_Credential",
                new CredentialModel(new Credential { Type = type }, isRequired: false, editable: editable));
        }

        public ActionResult AutoImport()
        {
            return View(_config.AutoSync);
        }

        /// <summary>
        /// The posted settings replace AutoSync and the whole configuration is saved before
        /// redirecting back to the form.
        /// </summary>
        public ActionResult AutoImportSave(AutoSyncConfig model)
        {
            _config.AutoSync = model;
            ConfigHelper.SaveConfiguration(_config);
            return RedirectToAction("AutoImport");
        }
    }
}
