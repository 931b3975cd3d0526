/*
 * Synchronises users from each configured import source in turn, reporting progress, status,
 * errors and per-user results through events. For each source it takes the stored credentials
 * picked by the source's filter as the candidates, loads users from the source, and matches each
 * one by the source's identifier against a credential value. Unmatched imports become new users,
 * matched ones are merged through UserComparer, and candidates never matched are deleted when the
 * source supports deletion. Departments, groups and projects met on the way are cached for the
 * life of the importer and created when missing. Events are raised without null checks, so every
 * handler must be attached before Import runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Newtonsoft.Json;
using NLog;
using NLog.Targets;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Enums;
using ZenmeBex.Dao;
using ZenmeBex.Rules;
using ZenmeBex.Web.Helpers;
using Rhino.Licensing;

namespace ZenmeBex.Web.UserImport {
    public class UserImporter {
        private readonly ICredentialRepository _credentialRepo;
        private readonly IUserRepository _userRepo;
        private readonly IDepartmentRepository _deptRepo;
        private readonly IGroupRepository _groupRepo;
        private readonly IProjectRepository _projectRepo;
        /// <summary>
        /// Loaded on the first import that has no department name, then reused.
        /// </summary>
        private Department _defaultDepartment;
        private readonly IDictionary<string, Department> _departments = new Dictionary<string, Department>();
        private readonly IDictionary<string, Group> _groups = new Dictionary<string, Group>();
        /// <summary>
        /// Built from all projects, keyed by Code, the first time a non-empty project code appears.
        /// </summary>
        private IDictionary<string, Project> _projects;
        public ZenmeBexDbContext Context { get; set; }
        private readonly Logger _log = LogManager.GetCurrentClassLogger();
        private IList<IImportSource> Sources { get; set; }
        public event StatusChange OnStatusChange;
        public event UserCreated OnUserCreated;
        public event UserUpdated OnUserUpdated;
        public event UserDeleted OnUserDeleted;
        public event ErrorHappened OnError;
        public event ProgressChange OnProgressChange;

        public UserImporter(ICredentialRepository credentialRepo, 
            IUserRepository userRepo, 
            IGroupRepository groupRepo, 
            IDepartmentRepository deptRepo,
            IProjectRepository projectRepo,
            IList<IImportSource> sources) {

            _credentialRepo = credentialRepo;
            _userRepo = userRepo;
            _groupRepo = groupRepo;
            _deptRepo = deptRepo;
            _projectRepo = projectRepo;

            Sources = sources;
        }

        /// <summary>
        /// Shifts a step value onto the whole bar with integer division; for example, with 2
        /// sources and the second one (basement 50, idx 2), an add of 40 gives 50 + 40 * 2 / 2 =
        /// 90.
        /// </summary>
        private int Percentage(int basement, int add, int idx) {
            return basement + (add * idx / Sources.Count);
        }

        private void NotifyChange(int percent, string msg, params object[] pars) {
            OnProgressChange(percent);
            OnStatusChange(msg, pars);
        }

        /// <summary>
        ///  Import users of all active import sources.
        /// </summary>
        /// <returns>Success or failure.</returns>
        public bool Import() {
            var ok = true;
            var sourcesCount = Sources.Count;
            var idx = 0;

            foreach (var source in Sources) {
                // Computed before idx is incremented, so the first source's base is 0.
                var basementPercent = 100 * idx / sourcesCount;
                idx++;
                NotifyChange(Percentage(basementPercent, 5, idx), "Starting synchronization of {0}", source.ToString());

                // These are Credential records, each reached with its User; matched ones are
                // removed below, and what is left is the set that may be deleted.
                var users = _credentialRepo.All().Where(source.Filter()).ToList();

                NotifyChange(Percentage(basementPercent, 7, idx), "Users from ZenmeBex to process: {0}", users.Count);

                IList<ImportedUser> imported = null;

                try {
                    source.Connect();
                    NotifyChange(Percentage(basementPercent, 9, idx), "Connected. Loading users...");

                    imported = source.LoadUsers();

                    NotifyChange(Percentage(basementPercent, 15, idx), "Users loading has been finished...");
                }
                catch (Exception e) {
                    _log.Error(e, "Error while connecting to source and loading users.");
                    OnError("Error while connecting to source and loading users: {0}", e.Message);
                    OnProgressChange(Percentage(basementPercent, 100, idx));
                    ok = false;
                    continue;
                }
                finally {
                    // Runs on both success and failure; on failure the bar jumps to this source's
                    // end, ok becomes false and the next source is tried.
                    source.Dispose();
                }

                var count = imported.Count;

                NotifyChange(Percentage(basementPercent, 40, idx), "Users from source to process: {0}", count);

                var jdx = 0;
                foreach (var import in imported) {
                    // Users missing a given name or surname are skipped unless the source allows
                    // incomplete users, and they stay among the candidates, so a deleting source
                    // will remove their stored counterparts.
                    if (source.ImportIncompleteUsers || (!string.IsNullOrEmpty(import.GivenName) && !string.IsNullOrEmpty(import.Surname))) {
                        var original = users.FirstOrDefault(e => e.Value == source.Identifier(import));
                        var department = FindDepartment(import.Department);
                        CheckProject(import.DefaultProject);
                        var adGroups = FindGroups(import.Groups);

                        var user = import.ToUser(department, adGroups);

                        // One user's failure is reported and the loop goes on; the match is still
                        // removed from the candidates below, so that user is not deleted.
                        try {
                            InsertOrUpdate(original, user, import.Source);
                        }
                        catch (Exception e) {
                            OnError("Update of user {0} {1} failed: {2}", import.GivenName, import.Surname, e.Message);
                            _log.Error(e, "Error while updating user {0} {1} ({2})", import.GivenName, import.Surname, original);
                        }

                        // When nothing matched, original is null and List.Remove finds nothing to
                        // remove.
                        users.Remove(original);
                    }

                    jdx++;

                    // For example, with count 200 and jdx 100 the add is 40 + 100 * 50 / 200 = 65;
                    // with no imported users the loop never runs, so count is never a divisor.
                    OnProgressChange(Percentage(basementPercent, 40 + ((jdx * 50) / count), idx));
                }

                if (source.SupportDelete) {
                    // Users already deleted, with DeletedAt now or earlier, are left out so they
                    // are not deleted again.
                    var deletedUsers = users.Where(e => e.User.DeletedAt == null || e.User.DeletedAt > DateTime.Now).ToList();

                    NotifyChange(Percentage(basementPercent, 90, idx), "Users to remove: {0}", deletedUsers.Count);
                    RemoveOldUsers(deletedUsers);
                }
            }

            return ok;
        }

        private void RemoveOldUsers(IList<Credential> guids) {
            foreach (var card in guids) {
                // The handler is called before the repository delete, while the user is still
                // stored.
                OnUserDeleted(card.User);
                _userRepo.Delete(card.User);
            }
        }

        /// <summary>
        /// A null name yields the department with id 1 from the repository. An unknown title yields
        /// a new Department that is not saved here; it is cached and shared by every later user
        /// with that title.
        /// </summary>
        private Department FindDepartment(string deptName) {
            if (deptName == null) {
                return _defaultDepartment ?? (_defaultDepartment = _deptRepo.Get(1, true));
            }

            if (!_departments.ContainsKey(deptName)) {
                var department = _deptRepo.All(true).FirstOrDefault(d => d.Title == deptName);
                _departments.Add(deptName, department ?? new Department { Title = deptName });
            }

            return _departments[deptName];

        }

        private void CheckProject(string projectCode) {
            if (string.IsNullOrEmpty(projectCode))
                return;

            if (_projects == null) {
                // ToDictionary throws if two stored projects share a Code.
                _projects = _projectRepo.All(true).ToDictionary(e => e.Code);
            }

            if (!_projects.ContainsKey(projectCode)) {
                // Unknown codes get a project named after the code and linked to group 1, saved at
                // once and cached so it is created only once.
                var project = new Project {
                    Code = projectCode,
                    Name = projectCode,
                    Group = new List<Group> {
                        _groupRepo.Get(1)
                    }
                };

                _projectRepo.Update(project);
                _projects.Add(projectCode, project);
            }
        }

        private IList<Group> FindGroups(IList<ImportedGroup> groupNames) {
            IList<Group> list = new List<Group>();

            foreach (var name in groupNames) {
                list.Add(GetOrCreateGroup(name.Dn, name.Name));
            }

            return list;
        }

        /// <summary>
        /// The cache is keyed by Dn, but the repository lookup matches by name among groups that
        /// have a Dn, so two Dns with the same name resolve to one stored group.
        /// </summary>
        private Group GetOrCreateGroup(string dn, string name) {
            Group group;
            if (_groups.ContainsKey(dn)) {
                group = _groups[dn];
            }
            else {
                group = _groupRepo.All().FirstOrDefault(e => e.Name == name && !string.IsNullOrEmpty(e.Dn));

                if (group == null) {
                    _log.Trace("Creating new group {0} from AD.", dn);
                    group = new Group { Name = name, Dn = dn };
                    _groupRepo.Update(group);
                }

                _groups[dn] = group;
            }

            return group;
        }

        public delegate void StatusChange(string msg, params object[] pars);
        public delegate void UserCreated(User user);
        public delegate void UserUpdated(User user);
        public delegate void UserDeleted(User user);
        public delegate void ErrorHappened(string msg, params object[] pars);
        public delegate void ProgressChange(int percent);

        /// <summary>
        /// For a new user, credential uniqueness is checked before saving; a NotUniqueException is
        /// reported through OnError and the user is not created, while other exceptions reach the
        /// catch in Import. An existing user is merged and saved only when the merge reports a
        /// change.
        /// </summary>
        private void InsertOrUpdate(Credential original, User user, CredentialSource source) {
            if (original == null) {
                try {
                    _credentialRepo.CheckUniqueness(user.Credentials);
                    _userRepo.Update(user);
                    OnUserCreated(user);
                }
                catch (NotUniqueException e) {
                    OnError("ERROR: Cannot create user {0} with {1}: '{2}'", user.UserName, e.Field, e.Value);
                }
            }
            else {
                var comparer = new UserComparer(Context, user, _credentialRepo, _groupRepo, source);
                if (comparer.Merge(original.User)) {
                    _userRepo.Update(original.User);
                    OnUserUpdated(original.User);
                }
            }
        }
    }
}
