using System.Data.Entity;
using Xunit;
using ZenmeBex.Dao;
using ZenmeBex.Dao.Migrations;

namespace ZenmeBex.Tests.Dao
{
    /// <summary>
    /// Starts every database test run on a new database, made and seeded the way the web
    /// application does it: MigrateDatabaseToLatestVersion with 012's Configuration.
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
        }
    }

    [CollectionDefinition("Database")]
    public class DatabaseCollection : ICollectionFixture<DatabaseFixture>
    {
    }
}
