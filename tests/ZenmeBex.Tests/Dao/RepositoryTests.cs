/*
 * Tests the Entity Framework repositories against the database that DatabaseFixture makes and
 * seeds for the Database collection. The tests share that database and never clean up. So they
 * work with new users, unique titles or IP addresses, and counts taken before and after, instead
 * of expecting empty tables. Each test opens its own ZenmeBexDbContext. Where a result must come
 * from the database rather than from objects the context already tracks, the test uses a second
 * context or AsNoTracking. NewUser adds a user in the seeded department, with the lower-cased
 * first name as login.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Enums;
using ZenmeBex.Dao;

namespace ZenmeBex.Tests.Dao
{
    [Collection("Database")]
    public class RepositoryTests
    {
        [Fact]
        public void ANewDatabaseIsSeeded()
        {
            using (var context = new ZenmeBexDbContext())
            {
                // The keys are long, hence 1L; the seed gives id 1 to the Everyone group, the
                // default department, the administrator, the price list and the SNMP
                // configuration.
                Assert.Equal("Everyone", context.Groups.Find(1L).Name);
                Assert.Equal("Default department", context.Departments.Find(1L).Title);
                var admin = context.Users.Find(1L);
                Assert.Equal("Default department", admin.DepartmentTitle);
                Assert.Equal("admin", admin.Login());
                Assert.Equal(5, context.ScanParameters.Count(e => e.System));
                Assert.Equal("Default pricelist", context.PriceLists.Find(1L).Name);
                Assert.Equal(SnmpVersions.v1, context.SnmpConfigs.Find(1L).Version);
            }
        }

        [Fact]
        public void TheAdministratorLogsInByPinOrUsernameButNotWithAWrongPin()
        {
            using (var context = new ZenmeBexDbContext())
            {
                var service = new AuthenticationService(new UserRepository(context), new CredentialRepository(context), new Config());

                // The seeded administrator answers to "admin" both as a PIN and as a login.
                Assert.Equal(1L, service.Login(new Credential(CredentialType.PIN, "admin")).Id);
                Assert.Equal(1L, service.Login(new Credential(CredentialType.Login, "admin")).Id);
                Assert.Null(service.Login(new Credential(CredentialType.PIN, "wrong")));
                // Every credential given must match, and all of them one user.
                Assert.Null(service.Login(new Credential(CredentialType.Login, "admin"), new Credential(CredentialType.PIN, "wrong")));
            }
        }

        [Fact]
        public void AJobWithItsCopyAndAccountingIsReadBackAndSummed()
        {
            // A fixed date lets the statistics filter take exactly that one day, from its midnight
            // to a day after the finish time.
            var finished = new DateTime(2031, 5, 6, 10, 0, 0);
            long userId;
            using (var context = new ZenmeBexDbContext())
            {
                var user = NewUser(context, "Eva", "Accounting");
                userId = user.Id;
                var device = new Device { Name = "MFP accounting", Ip = "127.0.0.2", Vendor = Vendors.KM, Location = "Hall" };
                new DeviceRepository(context).Update(device);
                var job = new Job { Title = "report.pdf", Owner = user, Received = finished, State = JobState.Waiting, Pdl = Pdl.Pdf };
                new JobRepository(context).Update(job);
                // Accountings starts as an empty list so that the loop below can add to it.
                var copy = new Copy { Job = job, Device = device, User = user, Started = finished, Finished = finished, Type = JobType.Print, Accountings = new List<Accounting>() };
                foreach (var accounting in new[] { new Accounting(PaperFormat.A4, 3, 1, 2, 4), new Accounting(PaperFormat.A4, 5, 0, 0, 5) })
                {
                    accounting.Copy = copy;
                    accounting.Price = 1.25m;
                    copy.Accountings.Add(accounting);
                }
                new CopyRepository(context).Update(copy);
            }

            // A second context must load the job, device and department from the stored rows, not
            // from the objects the first context created.
            using (var context = new ZenmeBexDbContext())
            {
                // The rows are narrowed to this user because other tests add accounting rows to
                // the same database.
                var rows = new AccountingRepository(context).All().Where(e => e.Copy.User.Id == userId).ToList();
                Assert.Equal(2, rows.Count);
                Assert.All(rows, e => Assert.Equal("report.pdf", e.Copy.Job.Title));
                Assert.All(rows, e => Assert.Equal("Hall", e.Copy.Device.Location));
                Assert.All(rows, e => Assert.Equal("Default department", e.Copy.User.Department.Title));
                Assert.All(rows, e => Assert.Equal("eva", e.Copy.User.Login()));

                var statistics = new AccountingRepository(context).Statistics(new AccFilter { From = finished.Date, To = finished.AddDays(1), UserId = userId });
                var row = Assert.Single(statistics);
                // The two accounting rows are summed into a single row for the day: Bw 8, Sheets
                // 9, and Price 1.25 + 1.25 = 2.50.
                Assert.Equal(8, row.Bw);
                Assert.Equal(9, row.Sheets);
                Assert.Equal(2.50m, row.Price);
                Assert.Equal("Eva Accounting", row.Name);
                Assert.Equal("eva", row.Login);
                // Date is the day alone; the 10:00 time is dropped.
                Assert.Equal(finished.Date, row.Date);
                // A filter for another user leaves these rows out.
                Assert.Empty(new AccountingRepository(context).Statistics(new AccFilter { From = finished.Date, To = finished.AddDays(1), UserId = userId + 1000 }));
            }
        }

        [Fact]
        public void GroupMembershipIsAddedAndRemoved()
        {
            using (var context = new ZenmeBexDbContext())
            {
                var user = NewUser(context, "Petr", "Member");
                var groups = new GroupRepository(context);
                var group = new Group { Name = "Printing" };
                groups.Update(group);

                // Insert and Remove with a group and a user add and drop the membership; each
                // check queries the database through the same context.
                groups.Insert(group, user);
                Assert.True(context.Users.Any(e => e.Id == user.Id && e.Groups.Any(g => g.Id == group.Id)));

                groups.Remove(group, user);
                Assert.False(context.Users.Any(e => e.Id == user.Id && e.Groups.Any(g => g.Id == group.Id)));
            }
        }

        [Fact]
        public void GdprAnonymizationRenamesOnlyTheUsersJobs()
        {
            using (var context = new ZenmeBexDbContext())
            {
                var user = NewUser(context, "Jan", "Gdpr");
                var other = NewUser(context, "Ota", "Kept");
                var jobs = new JobRepository(context);
                jobs.Update(new Job { Title = "salary.pdf", Owner = user, Received = DateTime.Now });
                jobs.Update(new Job { Title = "menu.pdf", Owner = other, Received = DateTime.Now });

                // Only the given user's jobs are renamed; the other owner's job keeps its title.
                jobs.AnonymizeData(user.Id);

                // AsNoTracking reads the titles from the database rather than from the tracked Job
                // objects, so the check sees what AnonymizeData saved.
                Assert.Equal(new[] { "GDPR anonymization" }, context.Jobs.AsNoTracking().Where(e => e.Owner.Id == user.Id).Select(e => e.Title).ToArray());
                Assert.Equal(new[] { "menu.pdf" }, context.Jobs.AsNoTracking().Where(e => e.Owner.Id == other.Id).Select(e => e.Title).ToArray());
            }
        }

        [Fact]
        public void ADeletedUserIsKeptButNoLongerListed()
        {
            using (var context = new ZenmeBexDbContext())
            {
                var users = new UserRepository(context);
                var user = NewUser(context, "Iva", "Deleted");

                // Delete keeps the row and sets DeletedAt on the entity.
                users.Delete(user);

                Assert.NotNull(user.DeletedAt);
                // Get by id and All without arguments hide deleted users, while All(1) still lists
                // them.
                Assert.Null(users.Get(user.Id));
                Assert.DoesNotContain(users.All().ToList(), e => e.Id == user.Id);
                Assert.Contains(users.All(1).ToList(), e => e.Id == user.Id);
                // The user editor's lookup (level 2) finds deleted users too.
                Assert.Same(user, users.Get(user.Id, level: 2));
            }
        }

        [Fact]
        public void MultifunctionDevicesAndPlainPrintersAreCountedApart()
        {
            using (var context = new ZenmeBexDbContext())
            {
                var devices = new DeviceRepository(context);
                // The counts are taken first because the shared database may already hold devices.
                int mfps = devices.Count(true), printers = devices.Count(false);
                var licences = new[] { MfpLicense.Full, MfpLicense.Capture, MfpLicense.NetworkDevice, MfpLicense.NoLicense };
                for (int i = 0; i < licences.Length; i++)
                {
                    devices.Update(new Device { Name = "Counted " + i, Ip = "127.0.8." + (i + 1), License = licences[i] });
                }
                devices.Update(new Device { Name = "Switched off", Ip = "127.0.8.9", License = MfpLicense.Full, Active = false });

                // Five devices are added, but the counts grow by two multifunction devices and one
                // plain printer, so two of the new devices count in neither.
                Assert.Equal(mfps + 2, devices.Count(true));
                Assert.Equal(printers + 1, devices.Count(false));
            }
        }

        [Fact]
        public void ARepositoryWithoutAutoSaveLeavesSavingToItsCaller()
        {
            using (var context = new ZenmeBexDbContext())
            {
                var title = Guid.NewGuid() + ".pdf";
                var job = new Job { Title = title, Received = DateTime.Now };
                // With the second argument false, Update leaves the job in the context unsaved.
                new JobRepository(context, false).Update(job);
                using (var other = new ZenmeBexDbContext())
                {
                    // A separate context reads only the database, so the job must not appear there
                    // until SaveChanges has run.
                    Assert.False(other.Jobs.Any(e => e.Title == title));
                }

                context.SaveChanges();
                using (var other = new ZenmeBexDbContext())
                {
                    Assert.True(other.Jobs.Any(e => e.Title == title));
                }
            }
        }

        private static User NewUser(ZenmeBexDbContext context, string name, string surname)
        {
            // The new user is placed in the seeded department with id 1, and UpdatedAt is set to
            // the current time.
            var user = new User { Name = name, Surname = surname, Department = context.Departments.Find(1L), UpdatedAt = DateTime.Now };
            user.Credentials.Add(new Credential(CredentialType.Login, name.ToLowerInvariant()));
            // Update saves the user with its credential, which gives user.Id a value that callers
            // then filter by.
            new UserRepository(context).Update(user);
            return user;
        }
    }
}
