/*
 * Exercises the list and form actions of the job list, report, price list, project and automatic
 * report controllers, mostly signed in as the administrator through Admin from
 * ControllerContextFactory. The database is shared, so each test instance stamps its titles, names
 * and codes with a random tag and filters by it. That way a test sees only its own rows. AddJob
 * stores jobs on one server node, which it creates lazily on first use. The context is per
 * instance and is disposed after each test.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Principal;
using System.Text;
using System.Web;
using System.Web.Mvc;
using Xunit;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Enums;
using ZenmeBex.Dao;
using ZenmeBex.Web.Controllers;
using ZenmeBex.Web.Helpers;
using ZenmeBex.Web.Models;
using static ZenmeBex.Tests.Web.ControllerContextFactory;

namespace ZenmeBex.Tests.Web
{
    /// <summary>
    /// The administration's lists and forms of jobs, reports, price lists and projects, through
    /// their controllers as the application builds them, signed in as the administrator.
    /// </summary>
    [Collection("Database")]
    public class AdministrationListsTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for every test and calls Dispose afterwards, so each test
        /// gets its own context.
        /// </summary>
        private readonly ZenmeBexDbContext _db = new ZenmeBexDbContext();
        /// <summary>
        /// Taking the first 8 characters of a Guid's 32-digit "N" form gives a short tag that is
        /// unlikely to repeat between tests.
        /// </summary>
        private readonly string _tag = Guid.NewGuid().ToString("N").Substring(0, 8);
        private ClusterNode _node;

        public void Dispose()
        {
            _db.Dispose();
        }

        /// <summary>
        /// Every call builds a fresh controller on the shared context, signed in as the
        /// administrator, for the given URL.
        /// </summary>
        private JobListController JobList(string url)
        {
            return Admin(new JobListController(new JobRepository(_db), new CopyRepository(_db)), url);
        }

        /// <summary>
        /// Job titles are the tag plus the minutes. Received lies that many minutes in the past, so
        /// a larger number means an older job. The owner is user 1, whose name and login are
        /// "Administrator" and "admin".
        /// </summary>
        private Job AddJob(int minutes, JobState state)
        {
            if (_node == null)
            {
                // A server node that is no live cluster node: its jobs stay available.
                _node = new ClusterNode { Hostname = "list-" + _tag, Ip = "http://127.0.0.9:8016", Type = NodeType.Server, Active = true, LastAction = DateTime.Now.AddHours(-1) };
                new ClusterNodeRepository(_db).Update(_node);
            }
            var job = new Job { Title = _tag + "-" + minutes, Owner = _db.Users.Find(1L), Source = _node, Received = DateTime.Now.AddMinutes(-minutes), State = state, Pdl = Pdl.Ps3 };
            new JobRepository(_db).Update(job);
            return job;
        }

        [Fact]
        public void TheJobListFiltersByOwnerAndStateAndPages()
        {
            // Jobs 1 to 21 are Waiting and 22 and 23 are Printed.
            for (var i = 1; i <= 23; i++)
            {
                AddJob(i, i <= 21 ? JobState.Waiting : JobState.Printed);
            }

            var model = new JobListViewModel { Title = _tag, Owner = "Administrator", States = (int)JobState.Waiting, Page = 2 };
            var page = (JobListViewModel)((ViewResult)JobList("JobList/Index").Index(model)).Model;
            var printed = (JobListViewModel)((ViewResult)JobList("JobList/Index").Index(new JobListViewModel { Title = _tag, States = (int)JobState.Printed })).Model;
            var nobody = (JobListViewModel)((ViewResult)JobList("JobList/Index").Index(new JobListViewModel { Title = _tag, Owner = "Nobody" })).Model;

            // There are 21 waiting jobs and page 2 holds only the oldest of them, with two pages
            // in all. That implies 20 jobs per page, newest first: 20 on page 1 and 1 on page 2.
            Assert.Equal(_tag + "-21", Assert.Single(page.Jobs).Title);
            Assert.Equal(2, page.Jobs.PageCount);
            // The two printed jobs also come back newest first, so 22 precedes 23.
            Assert.Equal(new[] { _tag + "-22", _tag + "-23" }, printed.Jobs.Select(e => e.Title));
            Assert.Empty(nobody.Jobs);
        }

        [Fact]
        public void TheActivityLogAndMyJobsShowTheCopiesAndTheWaitingJobs()
        {
            // Only the printed job gets a copy, so the activity log lists just that copy.
            var waiting = AddJob(1, JobState.Waiting);
            var printed = AddJob(2, JobState.Printed);
            new CopyRepository(_db).Update(new Copy { Job = printed, User = printed.Owner, Started = DateTime.Now, Type = JobType.Print, State = CopyState.Printed });

            var copies = (CopyListViewModel)((ViewResult)JobList("JobList/ActivityLog").ActivityLog(new CopyListViewModel { Title = _tag })).Model;
            // The jobs of a server node that is no live cluster node are there with the shared spooler only.
            StaticHolder.Configuration = new Config();
            var local = (List<Job>)((PartialViewResult)JobList("JobList/MyJobs").MyJobs()).Model;
            StaticHolder.Configuration.Print.UseSharedSpooler = true;
            var mine = (List<Job>)((PartialViewResult)JobList("JobList/MyJobs").MyJobs()).Model;

            Assert.Equal(printed.Id, Assert.Single(copies.Copies).Job.Id);
            // With default settings MyJobs leaves out the waiting job of this node; with
            // UseSharedSpooler on it includes it.
            Assert.DoesNotContain(local, e => e.Id == waiting.Id);
            Assert.Equal(waiting.Id, Assert.Single(mine, e => e.Title.StartsWith(_tag)).Id);
        }

        [Fact]
        public void ADepartmentManagerSeesTheJobsAndCopiesOfTheDepartment()
        {
            var department = new Department { Title = "Lists " + _tag, Active = true };
            new DepartmentRepository(_db).Update(department);
            var member = new User { Name = "Member", Surname = _tag, Department = department, UpdatedAt = DateTime.Now };
            new UserRepository(_db).Update(member);
            var theirs = AddJob(1, JobState.Waiting);
            // AddJob has already stored the job with user 1 as owner, so the new owner is written
            // with SaveChanges.
            theirs.Owner = member;
            _db.SaveChanges();
            var other = AddJob(2, JobState.Waiting);
            new CopyRepository(_db).Update(new Copy { Job = theirs, User = member, Started = DateTime.Now, Type = JobType.Print, State = CopyState.Printed });
            new CopyRepository(_db).Update(new Copy { Job = other, User = other.Owner, Started = DateTime.Now, Type = JobType.Print, State = CopyState.Printed });
            // The principal carries the DepartmentManager role and the new department, so only
            // jobs and copies of that department's members should appear.
            var manager = new ZenmeBexPrincipal(new User(2, "Dep", "Manager") { Department = department }, new GenericIdentity("manager"), new[] { "DepartmentManager" });
            // Builds a controller signed in as that manager instead of through Admin; the action
            // name is the second segment of the URL.
            Func<string, JobListController> asManager = url =>
            {
                var controller = new JobListController(new JobRepository(_db), new CopyRepository(_db));
                ControllerContextFactory.Attach(controller, "http://localhost/" + url, "JobList", url.Split('/')[1], manager);
                return controller;
            };

            var jobs = (JobListViewModel)((ViewResult)asManager("JobList/Index").Index(new JobListViewModel { Title = _tag })).Model;
            var copies = (CopyListViewModel)((ViewResult)asManager("JobList/ActivityLog").ActivityLog(new CopyListViewModel { Title = _tag })).Model;

            Assert.Equal(theirs.Id, Assert.Single(jobs.Jobs).Id);
            Assert.Equal(theirs.Id, Assert.Single(copies.Copies).Job.Id);
        }

        [Fact]
        public void TheStandardReportTotalsThePeriod()
        {
            var day = new DateTime(2034, 5, 6, 10, 0, 0);
            // The copy starts and finishes on a fixed day, and the report below asks for exactly
            // that day.
            var copy = new Copy { Job = AddJob(3, JobState.Printed), User = _db.Users.Find(1L), Device = new Device { Name = _tag, Ip = "127.0.0.4" }, Started = day, Finished = day, Type = JobType.Print };
            copy.Accountings.Add(new Accounting(PaperFormat.A4, 3, 0, 1, 2) { Copy = copy, Price = 1.5m });
            new CopyRepository(_db).Update(copy);
            // GroupBy=1 comes from the query string, and the assertions show it maps to
            // GroupReportBy.Users.
            var controller = Admin(new ReportController(new AccountingRepository(_db)), "Report/Index?From=2034-05-06&To=2034-05-06&GroupBy=1");

            var model = (ReportIndexViewModel)((ViewResult)controller.Index()).Model;

            // One print costing 1.5 gives totals of 1 and 1.5, with a single user row for login
            // admin.
            Assert.Equal(1, model.Prints);
            Assert.Equal(1.5m, model.Cost);
            Assert.Equal(GroupReportBy.Users, model.GroupBy);
            Assert.Equal("admin", Assert.Single(model.usersData).Login);
        }

        [Fact]
        public void APriceListIsCreatedDuplicatedAndEdited()
        {
            var prices = new List<PriceItem> { new PriceItem { Format = PaperFormat.A4, Paper = 0.1m } };
            var repo = new PriceListRepository(_db);
            Admin(new PriceListController(repo, new DeviceRepository(_db)), "PriceList/Create").Create(new PriceList { Name = _tag, Prices = prices });
            var id = _db.PriceLists.Single(e => e.Name == _tag).Id;

            // Duplicate returns a model named with " (copy)" that carries the same price rows.
            var copy = (PriceList)((ViewResult)Admin(new PriceListController(repo, new DeviceRepository(_db)), "PriceList/Duplicate").Duplicate(id)).Model;
            Assert.Equal(_tag + " (copy)", copy.Name);
            Assert.Equal(0.1m, Assert.Single(copy.Prices).Paper);
            // The price rows come only from the posted form fields; the PriceList argument to Edit
            // carries just the new name.
            var form = new NameValueCollection { { "Name", _tag + " edited" }, { "Prices[0].Format", "A3" }, { "Prices[0].Paper", "0.2" } };
            var edit = Admin(new PriceListController(repo, new DeviceRepository(_db)), "PriceList/Edit", form).Edit(id, new PriceList { Name = _tag + " edited" });

            Assert.Contains("Result = True", ((JsonResult)edit).Data.ToString());
            // A fresh context reads the stored row, so entities cached in _db cannot hide what
            // Edit saved.
            var stored = new ZenmeBexDbContext().PriceLists.Find(id);
            Assert.Equal(_tag + " edited", stored.Name);
            Assert.Equal(PaperFormat.A3, Assert.Single(stored.Prices).Format);
        }

        [Fact]
        public void AProjectIsCreatedForGroupsAndEdited()
        {
            var controller = Admin(new ProjectController(new ProjectRepository(_db), new GroupRepository(_db)), "Project/Create");

            // Creating with group 2 and the flag true ends with groups 1 and 2 attached.
            controller.Create(new Project { Code = _tag, Name = "Alpha" }, new[] { 2L }, true);
            var id = _db.Projects.Single(e => e.Code == _tag).Id;
            Assert.Equal(new[] { 1L, 2L }, Stored(id).Group.Select(e => e.Id).OrderBy(e => e));
            // A second project with the same code is refused, and the result reports success =
            // False.
            var refused = controller.Create(new Project { Code = _tag, Name = "Again" }, null);
            // Editing with null groups leaves the project with no groups, which the last assertion
            // checks.
            Admin(new ProjectController(new ProjectRepository(_db), new GroupRepository(_db)), "Project/Edit").Edit(id, new Project { Code = _tag, Name = "Beta" }, null);

            Assert.Contains("success = False", ((JsonResult)refused).Data.ToString());
            Assert.Equal("Beta", Stored(id).Name);
            Assert.Empty(Stored(id).Group);
        }

        /// <summary>
        /// Uses a new context and includes Group, so the groups are loaded from the database.
        /// </summary>
        private static Project Stored(long id)
        {
            return new ZenmeBexDbContext().Projects.Include("Group").Single(e => e.Id == id);
        }

        [Fact]
        public void ProjectsAreImportedFromCsv()
        {
            new ProjectRepository(_db).Update(new Project { Code = _tag + "A", Name = "Old" });
            // Code A already exists and is renamed by the import; code B is new and is created
            // with its description.
            var csv = "Code,Name,Description\n" + _tag + "A,Renamed,first\n" + _tag + "B,New,second\n";

            // The CSV bytes are posted as an uploaded file; a successful import redirects to
            // Index.
            var result = Admin(new ProjectController(new ProjectRepository(_db), new GroupRepository(_db)), "Project/Import").Import(new PostedFile(Encoding.UTF8.GetBytes(csv)));

            Assert.Equal("Index", ((RedirectToRouteResult)result).RouteValues["action"]);
            var projects = _db.Projects.Where(e => e.Code.StartsWith(_tag)).OrderBy(e => e.Code).ToList();
            Assert.Equal(new[] { "Renamed", "New" }, projects.Select(e => e.Name));
            Assert.Equal("second", projects[1].Description);
        }

        [Fact]
        public void AnAutomaticReportIsCreatedAndEdited()
        {
            var repo = new AutomaticReportRepository(_db);
            var controller = Admin(new AutomaticReportController(repo, new DepartmentRepository(_db), new DeviceRepository(_db), new UserRepository(_db), new ProjectRepository(_db)), "AutomaticReport/Create");
            controller.Create(new AutomaticReport { Name = _tag, Destination = "boss@example.org", Start = 1, Filter = new AccFilter { UserId = 1 } });
            var id = _db.AutomaticReports.Single(e => e.Name == _tag).Id;

            // The edit form supplies Start and Filter.Location; the AutomaticReport argument
            // carries only the name.
            var form = new NameValueCollection { { "Name", _tag }, { "Start", "5" }, { "Filter.Location", "Hall" } };
            Admin(new AutomaticReportController(repo, new DepartmentRepository(_db), new DeviceRepository(_db), new UserRepository(_db), new ProjectRepository(_db)), "AutomaticReport/Edit", form).Edit(id, new AutomaticReport { Name = _tag });
            // Edit is called through the first controller, with the id cast to int to reach the
            // display action.
            var shown = (AutoReportViewModel)((ViewResult)controller.Edit((int)id)).Model;

            Assert.Equal(5, shown.Start);
            Assert.Equal("Hall", shown.Filter.Location);
            // The displayed user name comes from the filter's UserId 1, which is the administrator
            // account.
            Assert.Equal("ZenmeBex Administrator", shown.User);
        }
    }
}
