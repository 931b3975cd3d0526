/*
 * Picks a notifier: a ClusterNotifier when SingleNode is false and a cluster IP is configured,
 * otherwise a SingleNodeNotifier. OnNodesLoad sets the static SingleNode flag when a load finds
 * zero other nodes, so later Create calls return the do-nothing notifier.
 */
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Web.Helpers;

namespace ZenmeBex.Web.Cluster
{
  public class ClusterNotifierFactory
  {
    public static bool SingleNode = false;

    public static IClusterNotifier Create(ZenmeBex.Contracts.IClusterNodeRepository repo = null)
    {
      ClusterConfig conf = StaticHolder.Configuration.Cluster;
      IClusterNotifier notifier;

      if (SingleNode == false && !string.IsNullOrEmpty(conf.Ip))
        notifier = new ClusterNotifier(repo);
      else
        notifier = new SingleNodeNotifier();

      notifier.NodesLoaded += OnNodesLoad;
      return notifier;
    }

    private static void OnNodesLoad(int number)
    {
      SingleNode = (number == 0);
    }
  }
}
