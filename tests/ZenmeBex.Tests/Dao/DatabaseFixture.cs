using System.Collections.Generic;
using System.Data.Entity;
using System.IO;
using System.Linq;
using Xunit;
using Xunit.Abstractions;
using ZenmeBex.Dao;
using ZenmeBex.Dao.Migrations;

[assembly: TestCollectionOrderer("ZenmeBex.Tests.Dao.DatabaseFirstOrderer", "ZenmeBex.Tests")]

namespace ZenmeBex.Tests.Dao
{
    /// <summary>
    /// Runs the database collection first. Under Mono, once a test has touched System.Web's hosting,
    /// ConfigurationManager reads the web configuration instead of the test's, which has no
    /// ZenmeBexDbContext; EF keeps the connection strings it read first.
    /// </summary>
    public class DatabaseFirstOrderer : ITestCollectionOrderer
    {
        public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> testCollections)
        {
            return testCollections.OrderBy(e => e.DisplayName == "Database" ? 0 : 1);
        }
    }

    /// <summary>
    /// Starts every database test run on a new database, made and seeded the way the web
    /// application does it: MigrateDatabaseToLatestVersion with 012's Configuration; and with the
    /// temporary folder of the panels' session files (capabilities, scan), which the web
    /// application's start makes (MvcApplication.Application_Start).
    /// </summary>
    public class DatabaseFixture
    {
        public DatabaseFixture()
        {
            using (var context = new ZenmeBexDbContext())
            {
                if (context.Database.Exists())
                {
                    context.Database.Delete();
                }
            }
            Database.SetInitializer(new MigrateDatabaseToLatestVersion<ZenmeBexDbContext, Configuration>());
            using (var context = new ZenmeBexDbContext())
            {
                context.Database.Initialize(true);
            }
            Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "zenmebex", "sessions"));
        }
    }

    [CollectionDefinition("Database")]
    public class DatabaseCollection : ICollectionFixture<DatabaseFixture>
    {
    }
}
