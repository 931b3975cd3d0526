/*
 * Drives administration controllers and the user importer against the shared test database. Each
 * test creates its rows through repositories on a ZenmeBexDbContext. Controllers are attached to a
 * request by ControllerContextFactory.Attach before an action is called, and the test then
 * inspects the returned result. NewUser stores a user in department 1 with a lowercase login.
 * Import runs one pass of the importer over a CSV file and returns the events it raised as text.
 * The class belongs to the Database collection, so it does not run alongside the other database
 * test classes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Web.Mvc;
using Xunit;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Enums;
using ZenmeBex.Dao;
using ZenmeBex.Web.Controllers;
using ZenmeBex.Web.Models;
using ZenmeBex.Web.UserImport;

namespace ZenmeBex.Tests.Web
{
    /// <summary>
    /// Administration jobs with rules of their own: the accounting report as CSV, the type-ahead
    /// lookups and the user import from a CSV file.
    /// </summary>
    [Collection("Database")]
    public class AdminPagesTests
    {
        /// <summary>
        /// The copy finishes in the evening, and the report's start and end dates name that same
        /// day, so the end date must reach to the end of the day for the row to appear.
        /// </summary>
        [Fact]
        public void TheCsvReportTakesInTheWholeLastDay()
        {
            var finished = new DateTime(2033, 2, 3, 18, 30, 0);
            using (var db = new ZenmeBexDbContext())
            {
                var user = NewUser(db, "Rita", "Report");
                var device = new Device { Name = "MFP report", Ip = "127.0.0.3", Vendor = Vendors.KM, Location = "Lobby" };
                new DeviceRepository(db).Update(device);
                var job = new Job { Title = "week.pdf", Owner = user, Received = finished, State = JobState.Printed, Pdl = Pdl.Pdf };
                new JobRepository(db).Update(job);
                // The accounting gets Copy set as well, so both sides of the relation point at
                // each other before CopyRepository stores them.
                var accounting = new Accounting(PaperFormat.A4, 4, 0, 0, 4) { Price = 2m };
                var copy = new Copy { Job = job, Device = device, User = user, Started = finished, Finished = finished, Type = JobType.Print, Accountings = new List<Accounting> { accounting } };
                accounting.Copy = copy;
                new CopyRepository(db).Update(copy);

                var controller = new ReportController(new AccountingRepository(db));
                ControllerContextFactory.Attach(controller, "http://localhost/Report/ToCsv", "Report", "ToCsv");

                // The end date is a bare date; the copy finished in the evening of that day.
                var file = Assert.IsType<FileContentResult>(controller.ToCsv("2033-02-03", "2033-02-03"));

                // Trim drops the final newline and TrimEnd('\r') removes carriage returns, so the
                // lines compare the same whether the CSV uses LF or CRLF.
                var lines = Encoding.UTF8.GetString(file.FileContents).Trim().Split('\n').Select(e => e.TrimEnd('\r')).ToList();
                Assert.StartsWith("User,Login,ExternalId,Department,Project,Device", lines[0]);
                var row = Assert.Single(lines.Skip(1));
                // The row begins with the full name and the login from NewUser, then an empty
                // ExternalId, the department, an empty project and the device name; the location
                // appears later in the row.
                Assert.StartsWith("Rita Report,rita,,Default department,,MFP report,", row);
                Assert.Contains(",Lobby,", row);
            }
        }

        /// <summary>
        /// Username matches the start of "name surname", so the text taken from the middle of the
        /// surname returns an empty array; Department matches the start of the title.
        /// </summary>
        [Fact]
        public void TheTypeAheadFindsUsersAndDepartmentsByTheirStart()
        {
            using (var db = new ZenmeBexDbContext())
            {
                NewUser(db, "Tomas", "Typeahead");
                var controller = new AutocompleteController(new DeviceRepository(db), new UserRepository(db), new DepartmentRepository(db),
                    new GroupRepository(db), new ProjectRepository(db), new ScanFlowRepository(db), new DestinationRepository(db));
                ControllerContextFactory.Attach(controller, "http://localhost/Autocomplete/Username", "Autocomplete", "Username");

                // The JsonResult.Data objects are serialized so their properties can be checked as
                // text.
                var users = Newtonsoft.Json.JsonConvert.SerializeObject(((JsonResult)controller.Username("Tomas Ty")).Data);
                var departments = Newtonsoft.Json.JsonConvert.SerializeObject(((JsonResult)controller.Department("Def")).Data);
                var none = Newtonsoft.Json.JsonConvert.SerializeObject(((JsonResult)controller.Username("ypeahead")).Data);

                Assert.Contains("\"Text\":\"Tomas Typeahead (Default department)\"", users);
                Assert.Contains("\"Title\":\"Default department\"", departments);
                Assert.Equal("[]", none);
            }
        }

        /// <summary>
        /// The first import creates the user, and a second import with the same Login updates the
        /// surname and card. The stored user then has one card credential with the new value and
        /// one e-mail credential, and every credential is marked as coming from Csv.
        /// </summary>
        [Fact]
        public void TheCsvImportCreatesAUserAndUpdatesItOnTheNextImport()
        {
            var file = Path.GetTempFileName();
            try
            {
                const string header = "Login,GivenName,Surname,Department,Password,Email,Pin,HomeFolder,Card\n";
                File.WriteAllText(file, header + "jana.csv,Jana,Novak,Imported department,,jana@example.org,,,CARD1111\n");
                var first = Import(file);

                File.WriteAllText(file, header + "jana.csv,Jana,Novakova,Imported department,,jana@example.org,,,CARD2222\n");
                var second = Import(file);

                Assert.Equal(new[] { "created Jana Novak" }, first);
                Assert.Equal(new[] { "updated Jana Novakova" }, second);
                using (var db = new ZenmeBexDbContext())
                {
                    var user = db.Users.Include("Credentials").Include("Department").Single(e => e.Surname == "Novakova");
                    Assert.Equal("Imported department", user.Department.Title);
                    Assert.Equal("CARD2222", Assert.Single(user.Credentials, e => e.Type == CredentialType.Card).Value);
                    Assert.Equal("jana@example.org", Assert.Single(user.Credentials, e => e.Type == CredentialType.Email).Value);
                    Assert.All(user.Credentials, e => Assert.Equal(CredentialSource.Csv, e.Source));
                }
            }
            finally
            {
                // The temporary file is deleted in finally, so it is removed even when an import
                // or assertion fails.
                File.Delete(file);
            }
        }

        /// <summary>
        /// Runs the import as UserImportController does, and tells what it did to which user.
        /// </summary>
        private static List<string> Import(string file)
        {
            var events = new List<string>();
            using (var db = new ZenmeBexDbContext())
            {
                // Change detection is switched off on this context before the importer is built
                // with it.
                db.Configuration.AutoDetectChangesEnabled = false;
                var importer = new UserImporter(new CredentialRepository(db), new UserRepository(db), new GroupRepository(db),
                    new DepartmentRepository(db), new ProjectRepository(db), new IImportSource[] { new CsvSource { Path = file } }) { Context = db };
                importer.OnUserCreated += user => events.Add("created " + user.UserName);
                importer.OnUserUpdated += user => events.Add("updated " + user.UserName);
                importer.OnUserDeleted += user => events.Add("deleted " + user.UserName);
                // Errors are formatted into the same list, so any import error would also break
                // the exact-sequence assertions in the test.
                importer.OnError += (msg, pars) => events.Add(string.Format(msg, pars));
                // Progress and status events get handlers that do nothing; only create, update,
                // delete and error events reach the list.
                importer.OnProgressChange += progress => { };
                importer.OnStatusChange += (msg, pars) => { };

                // Import must report success; the context is disposed right after it.
                Assert.True(importer.Import());
            }
            return events;
        }

        private static User NewUser(ZenmeBexDbContext db, string name, string surname)
        {
            // Department 1 is the one the assertions call "Default department"; the login
            // credential is the lowercase first name.
            var user = new User { Name = name, Surname = surname, Department = db.Departments.Find(1L), UpdatedAt = DateTime.Now };
            user.Credentials.Add(new Credential(CredentialType.Login, name.ToLowerInvariant()));
            new UserRepository(db).Update(user);
            return user;
        }
    }
}
