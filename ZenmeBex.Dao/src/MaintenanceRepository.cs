/*
 * Runs SQL Server maintenance straight through the context's connection: index rebuilds and
 * statistics updates over every table via sp_MSForEachTable or sp_updatestats, emptying the
 * EventLogs table, and two data corrections. Each method is a single ExecuteSqlCommand with no
 * entity tracking or SaveChanges.
 */
using ZenmeBex.Contracts;

namespace ZenmeBex.Dao
{
    public class MaintenanceRepository : IMaintenanceRepository
    {
        private readonly ZenmeBexDbContext _context;

        public MaintenanceRepository(ZenmeBexDbContext context)
        {
            _context = context;
        }

        public void RebuildIndex()
        {
            _context.Database.ExecuteSqlCommand("sp_MSForEachTable 'ALTER INDEX ALL ON ? REBUILD'");
        }

        public void RunUpdateStats()
        {
            _context.Database.ExecuteSqlCommand("sp_updatestats");
        }

        public void RunUpdateStatsFullScan()
        {
            _context.Database.ExecuteSqlCommand("sp_MSForEachTable 'UPDATE STATISTICS ? WITH FULLSCAN'");
        }

        public void ClearEventLog()
        {
            _context.Database.ExecuteSqlCommand("DELETE FROM EventLogs");
        }

        public void FixAccountingData()
        {
            _context.Database.ExecuteSqlCommand(Migrations.Configuration._accountingCorrection);
        }

        public void FixCredentials()
        {
            _context.Database.ExecuteSqlCommand(CREDENTIAL_FIX_SQL);
        }

        /// <summary>
        /// For each group of Credentials rows sharing User_Id, Type and Value with two or more
        /// members, the cursor deletes only the row with the highest Id; three identical rows leave
        /// two behind, so one run removes one duplicate per group.
        /// </summary>
        private static string CREDENTIAL_FIX_SQL = @"DECLARE @invalidData CURSOR
      DECLARE @value varchar(50)
      DECLARE @type bigint
      DECLARE @id bigint

      DECLARE @job bigint
      DECLARE @copy bigint

      BEGIN
	      SET @invalidData = CURSOR FOR 
		      SELECT Value, Type, MAX(Id)
		      FROM Credentials
		      GROUP BY User_Id, Type, Value
		      HAVING COUNT(*) >= 2

	      OPEN @invalidData
	      FETCH NEXT FROM @invalidData
	      INTO @value, @type, @id

	      WHILE @@FETCH_STATUS = 0
	      BEGIN
		      PRINT 'duplicate: ' + @value + ' of type ' + CONVERT(VARCHAR(10), @type) + ' and id:' + CONVERT(VARCHAR(10), @id)
		      DELETE FROM Credentials WHERE Id = @id;
			  FETCH NEXT FROM @invalidData
			  INTO @value, @type, @id
	      END;

	      CLOSE @invalidData;
	      DEALLOCATE @invalidData;
      END;";
    }
}
