/*
 * Clears the event log through the maintenance repository on its own context, then logs the
 * duration at Debug level.
 */
using System.Diagnostics;
using NLog;
using ZenmeBex.Dao;

namespace ZenmeBex.Web.Tasks
{
    public class EventLogCleaner
    {
        public void Run()
        {
            var sw = new Stopwatch();
            sw.Start();

            using (var db = new ZenmeBexDbContext())
            {
                var rep = new MaintenanceRepository(db);
                rep.ClearEventLog();
            }

            sw.Stop();
            NLog.LogManager.GetCurrentClassLogger().Debug("Cleaning of event log finished after {0}ms", sw.ElapsedMilliseconds);
        }
    }
}
