/*
 * Keeps the cluster-node table's row for this machine in step with the database, along with the
 * static CurrentNode copy of it. UpdateNodeInfo finds or registers the row by hostname or binding
 * and decides the master flag. It must run before IsNullOrLocal, IsMaster or the Update methods,
 * because they all read CurrentNode. Each later update reloads the row by CurrentNode.Id in its
 * own context, changes one field through a callback, saves the row and replaces CurrentNode with
 * it.
 */
#region

using System.Linq;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Enums;
using ZenmeBex.Dao;
using ZenmeBex.Web.Helpers;

#endregion

namespace ZenmeBex.Web.Helpers
{
    public static class ClusterNodeHelper
    {
        private static readonly NLog.Logger _log = NLog.LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Null until UpdateNodeInfo finds exactly one matching row or registers a new one; it
        /// stays null when several rows match.
        /// </summary>
        public static ClusterNode CurrentNode = null;

        public static void UpdateNodeInfo()
        {
            using (var ctx = new ZenmeBexDbContext())
            {
                var deviceRepository = new DeviceRepository(ctx);
                var clusterRepository = new ClusterNodeRepository(ctx);

                var hostname = System.Environment.MachineName;
                var binding = IISHelper.LoadBinding(deviceRepository, false);

                // A row matches on either hostname or binding, so it is still found when only one
                // of the two has changed since it was saved.
                var nodes = clusterRepository.All()
                    .Where(e => e.Hostname == hostname || e.Ip == binding)
                    .ToList();

                if (nodes.Any())
                {
                    if (nodes.Count() == 1)
                    {
                        var node = nodes.First();
                        node.LastAction = System.DateTime.Now;
                        node.Ip = binding;
                        // The node's own row is excluded, so a node that already holds the master
                        // flag keeps it on restart. With active server rows 1 (master) and 2,
                        // reloading node 1 finds no other master and stays master, while node 2
                        // stays a non-master.
                        var masterExists = clusterRepository.All().Any(e => e.Type == NodeType.Server &&
                                                                            e.Active &&
                                                                            e.Master &&
                                                                            e.Id != node.Id);
                        node.Master = !masterExists;
                        node.Version = VersionInfo.ToString();
                        clusterRepository.Update(node);
                        CurrentNode = node;

                        _log.Info("Loading node {0} with hostname {1} or binding {2} (master: {3})!",
                            node.Id,
                            node.Hostname,
                            node.Ip,
                            node.Master);
                    }
                    else
                    {
                        // With two or more matching rows nothing is written and CurrentNode is
                        // left as it was.
                        _log.Fatal("There are {0} registered nodes in cluster table with hostname {1} or binding {2}!",
                            nodes.Count(),
                            hostname,
                            binding);
                    }
                }
                else
                {
                    // This machine has no row yet, so any active server master makes the new node
                    // a non-master.
                    var masterExists = clusterRepository.All().Any(e => e.Type == NodeType.Server &&
                                                                        e.Active &&
                                                                        e.Master);
                    var node = new ClusterNode
                    {
                        Hostname = hostname,
                        Ip = binding,
                        LastAction = System.DateTime.Now,
                        Type = NodeType.Server,
                        Master = !masterExists,
                        Version = VersionInfo.ToString()
                    };

                    clusterRepository.Update(node);
                    CurrentNode = node;

                    _log.Info("Registering new node {0} with hostname {1} and binding {2} (master: {3})!",
                        node.Id,
                        node.Hostname,
                        node.Ip,
                        node.Master);
                }
            }
        }

        public static bool IsNullOrLocal(ClusterNode node)
        {
            // A null node counts as local; a non-null one is compared by Id with CurrentNode,
            // which must already be set.
            return node == null || (node.Id == CurrentNode.Id);
        }

        internal static bool IsNullOrLocalOrSharedSpooler(this ClusterNode source)
        {
            // With a shared spooler every job source is treated as local.
            return IsNullOrLocal(source) || StaticHolder.Configuration.Print.UseSharedSpooler;
        }

        public static bool IsMaster()
        {
            return CurrentNode.Master;
        }

        private static void UpdateNode(System.Action<ClusterNode> callback)
        {
            using (var ctx = new ZenmeBexDbContext())
            {
                var clusterRepository = new ClusterNodeRepository(ctx);
                // Reloading by id picks up changes made to the row elsewhere before the callback
                // edits one field.
                var node = clusterRepository.Get(CurrentNode.Id);
                callback.Invoke(node);
                clusterRepository.Update(node);
                CurrentNode = node;
            }
        }

        public static void UpdateRbeTimestamp(System.DateTime lastUpdate)
        {
            UpdateNode(node => node.Rbe = lastUpdate);
        }

        public static void UpdateConfigTimestamp(System.DateTime lastUpdate)
        {
            UpdateNode(node => node.Config = lastUpdate);
        }

        public static void UpdateLastAction()
        {
            // Writes at most about every three minutes, judged by the in-memory LastAction. After
            // a write at 10:00, a call at 10:02 does nothing and a call at 10:04 saves the new
            // time.
            if ((System.DateTime.Now - CurrentNode.LastAction).TotalMinutes > 3)
            {
                UpdateNode(node => node.LastAction = System.DateTime.Now);
            }
        }
    }
}
