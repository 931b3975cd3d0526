namespace ZenmeBex.Web.Models
{
    using System.Collections.Generic;
    using Contracts.Entities;
    using Contracts.Enums;

    /// <summary>
    /// Represents a filtered list of cluster nodes
    /// </summary>
    public class NodeIndexViewModel
    {
        public string Name { get; set; }

        public string Ip { get; set; }

        public string Version { get; set; }

        public NodeType? Type { get; set; }

        public IList<ClusterNode> Nodes { get; set; }
    }
}
