/*
 * Runs one database maintenance action, chosen by the level given at construction, on a new
 * context. It then logs the elapsed time at Info level.
 */
using System.Diagnostics;
using NLog;
using ZenmeBex.Dao;

namespace ZenmeBex.Web.Tasks
{
    public class DbOptimization
    {
        private readonly int _level;

        public DbOptimization(int lvl)
        {
            _level = lvl;
        }

        public void Run()
        {
            var sw = new Stopwatch();
            sw.Start();

            using (var db = new ZenmeBexDbContext())
            {
                var rep = new MaintenanceRepository(db);
                
                // Level 1 updates statistics, level 2 rebuilds indexes and level 3 updates
                // statistics with a full scan. Any other level does nothing but is still logged as
                // finished.
                switch (_level)
                {
                    case 1:
                        rep.RunUpdateStats();
                        break;
                    case 2:
                        rep.RebuildIndex();
                        break;                       
                    case 3:
                        rep.RunUpdateStatsFullScan();
                        break;                       
                }
            }

            sw.Stop();
            NLog.LogManager.GetCurrentClassLogger().Info("Level {0} DB optimization finished after {1}ms", _level, sw.ElapsedMilliseconds);
        }
    }
}
