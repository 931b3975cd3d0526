/*
 * Creates departments through DepartmentController.Create, checks its JSON answer, and then reads
 * back what was stored. The first test checks the result in a second, fresh context, so it sees
 * what reached the database rather than the first context's tracked entities. The second test uses
 * the seeded "Default department" title to trigger the refusal of a taken name.
 */
using System.Linq;
using System.Web.Mvc;
using Xunit;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Dao;
using ZenmeBex.Web.Controllers;

namespace ZenmeBex.Tests.Web
{
    /// <summary>
    /// Creating a department through the administration (DepartmentController).
    /// </summary>
    [Collection("Database")]
    public class DepartmentTests
    {
        [Fact]
        public void ADepartmentIsCreatedWithItsGroup()
        {
            using (var db = new ZenmeBexDbContext())
            {
                var group = new Group { Name = "Web test group" };
                // The group is saved first so that its generated Id can be passed to Create.
                new GroupRepository(db).Update(group);
                var controller = new DepartmentController(new DepartmentRepository(db), new UserRepository(db), new GroupRepository(db));
                ControllerContextFactory.Attach(controller, "http://localhost/Department/Create", "Department", "Create");

                var result = controller.Create(new Department { Title = "Web test department" }, new[] { group.Id });

                var json = Assert.IsType<JsonResult>(result);
                // The JSON payload is an anonymous object, so its ToString text is what gets
                // compared.
                Assert.Equal("{ success = True }", json.Data.ToString());
            }

            // A new context loads the department and its groups from the database.
            using (var db = new ZenmeBexDbContext())
            {
                var department = db.Departments.Single(e => e.Title == "Web test department");
                Assert.True(department.Active);
                Assert.Contains(department.Groups, e => e.Name == "Web test group");
            }
        }

        [Fact]
        public void ADepartmentWithATakenNameIsRefused()
        {
            using (var db = new ZenmeBexDbContext())
            {
                var controller = new DepartmentController(new DepartmentRepository(db), new UserRepository(db), new GroupRepository(db));
                ControllerContextFactory.Attach(controller, "http://localhost/Department/Create", "Department", "Create");

                // No group ids are passed, since only the clash of titles is under test.
                var result = controller.Create(new Department { Title = "Default department" }, null);

                var json = Assert.IsType<JsonResult>(result);
                Assert.Contains("success = False", json.Data.ToString());
                // Exactly one department still has that title, so the refused request stored
                // nothing.
                Assert.Equal(1, db.Departments.Count(e => e.Title == "Default department"));
            }
        }
    }
}
