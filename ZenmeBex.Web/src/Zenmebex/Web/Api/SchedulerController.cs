using System.IO;
using System.Web.Http;
using ZenmeBex.Web.Helpers;
using ZenmeBex.Web.Tasks;

namespace ZenmeBex.Web.Api
{
    /// <summary>
    /// The maintenance tasks, which ZenmeBex Service starts every hour: old spooled jobs and the
    /// event log removed, the database maintained, the licence's integrity checked, and the
    /// configuration and rules taken over from the newest server of the cluster.
    /// </summary>
    public class SchedulerController : ApiController
    {
        public void Get()
        {
            var appData = Path.Combine(StaticHolder.HomeDirectory, "App_Data");
            new OldSpoolerFilesRemover().Run();
            new EventLogCleaner().Run();
            new DbOptimization(1).Run();
            new FixAccountingData().Run();
            new IntegrityCheck().Run();
            var config = new ConfigSync(appData).Run();
            if (config != null)
            {
                config.Path = StaticHolder.Configuration.Path;
                ConfigHelper.SaveConfiguration(config);
                StaticHolder.Configuration = config;
            }
            new RulesSync(Path.Combine(appData, "Rules")).Run();
        }
    }
}
