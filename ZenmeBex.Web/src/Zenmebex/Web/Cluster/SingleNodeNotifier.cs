/*
 * Holds the do-nothing notifier for a single node and the receiving side of a card sync.
 * ClusterSyncHelper parses the JSON HpCardSyncData that ClusterNotifier sends and passes its Ip
 * and Ordinal to CardAgent.Update.
 */
namespace ZenmeBex.Web.Cluster
{
  class SingleNodeNotifier : IClusterNotifier
  {
    public event NodeEvent NodesLoaded;

    public void UpdateHpCardReader(string ip, uint ordinal)
    {
    }
  }

  public class ClusterSyncHelper
  {
    internal static void UpdateHpCardCache(string input)
    {
      HpCardSyncData data = Newtonsoft.Json.JsonConvert.DeserializeObject<HpCardSyncData>(input);
      ZenmeBex.Web.hp.CardAgent.Update(data.Ip, data.Ordinal);
    }
  }

  public class HpCardSyncData
  {
    public string Ip { get; set; }
    public uint Ordinal { get; set; }
  }
}
