/*
 * Receives sync messages from other cluster nodes over HTTPS. HP card sync messages refresh the
 * local card cache and other actions are only logged. Any message switches this node out of
 * single-node mode.
 */
using NLog;
using ZenmeBex.Web.Cluster;
using ZenmeBex.Web.Helpers;
using System.Web.Http;

namespace ZenmeBex.Web.Api
{
    [Https]
    public class ClusterNotifyController : ApiController
    {
        private Logger _log = LogManager.GetCurrentClassLogger();

        public void Get(ClusterNotifyAction action, string data)
        {
            _log.Trace("Received SYNC message: {0}: {1}", action, data);
            if (action == ClusterNotifyAction.HpCardSync) {
                ClusterSyncHelper.UpdateHpCardCache(data);
            }

            if (ClusterNotifierFactory.SingleNode) {
                _log.Warn("Received SYNC message in single-node mode. Switch to multi-node mode.");
                ClusterNotifierFactory.SingleNode = false;
            }
        }
    }
}
