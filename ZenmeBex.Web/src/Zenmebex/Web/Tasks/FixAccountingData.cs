/*
 * Runs the repository's accounting-data correction on its own context and logs the duration at
 * Info level. An exception reaches the caller, and no timing is logged in that case.
 */
using System.Diagnostics;
using NLog;
using ZenmeBex.Dao;

namespace ZenmeBex.Web.Tasks
{
    public class FixAccountingData
    {
        private readonly Logger _log = LogManager.GetCurrentClassLogger();

        public void Run()
        {
            var sw = new Stopwatch();
            sw.Start();

            using (var db = new ZenmeBexDbContext())
            {
                var rep = new MaintenanceRepository(db);
                rep.FixAccountingData();
            }

            sw.Stop();
            _log.Info("Accounting data correction finished after {0}ms", sw.ElapsedMilliseconds);
        }
    }
}
