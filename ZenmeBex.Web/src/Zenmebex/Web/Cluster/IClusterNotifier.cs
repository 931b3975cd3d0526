namespace ZenmeBex.Web.Cluster
{
    /// <summary>
    /// Tells the other nodes of the cluster about changes they cache.
    /// </summary>
    public interface IClusterNotifier
    {
        /// <summary>
        /// Raised with the number of other nodes once they are loaded.
        /// </summary>
        event NodeEvent NodesLoaded;

        void UpdateHpCardReader(string ip, uint ordinal);
    }

    public delegate void NodeEvent(int number);

    /// <summary>
    /// What a node asks the others to do (api/ClusterNotify).
    /// </summary>
    public enum ClusterNotifyAction
    {
        // An HP card reader's last ordinal (HpCardSyncData) for the other nodes' card cache.
        HpCardSync
    }
}
