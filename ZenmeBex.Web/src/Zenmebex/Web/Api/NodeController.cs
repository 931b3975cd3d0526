using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Enums;
using ZenmeBex.Web.Helpers;

namespace ZenmeBex.Web.Api
{
    /// <summary>
    /// The cluster's nodes as the services see them: printing nodes register here, and learn the
    /// servers they may talk to.
    /// </summary>
    public class NodeController : ApiController
    {
        private IClusterNodeRepository NodeRepo { get; set; }

        public NodeController(IClusterNodeRepository nodeRepo)
        {
            NodeRepo = nodeRepo;
        }

        /// <summary>
        /// The servers of the cluster.
        /// </summary>
        public IEnumerable<ClusterNode> Get()
        {
            return NodeRepo.All().Where(e => e.Type == NodeType.Server).ToList();
        }

        /// <summary>
        /// The node of the host name; a name that no node has (ZenmeBex Service asks for
        /// "localhost") is this server.
        /// </summary>
        public ClusterNode Get(string hostname)
        {
            return NodeRepo.All().FirstOrDefault(e => e.Hostname == hostname) ?? ClusterNodeHelper.CurrentNode;
        }

        /// <summary>
        /// Registers the printing node of the host name, or updates its address and version.
        /// </summary>
        public ClusterNode Post([FromBody] ClusterNode node)
        {
            var current = NodeRepo.All().FirstOrDefault(e => e.Hostname == node.Hostname && e.Type == NodeType.PrintingNode)
                          ?? new ClusterNode { Hostname = node.Hostname, Type = NodeType.PrintingNode };
            current.Ip = node.Ip;
            current.Version = node.Version;
            current.LastAction = DateTime.Now;
            NodeRepo.Update(current);
            return current;
        }
    }
}
