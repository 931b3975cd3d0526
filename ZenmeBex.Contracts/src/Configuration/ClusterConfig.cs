namespace ZenmeBex.Contracts.Configuration
{
    /// <summary>
    /// Address of the cluster and the DNS name of this node.
    /// </summary>
    public class ClusterConfig
    {
        public string Ip { get; set; }

        public string LocalDns { get; set; }

        public bool StrictSecurity { get; set; }

        public bool IsDnsConfigured()
        {
            return !string.IsNullOrEmpty(Ip);
        }
    }
}
