/*
 * Tells other live server nodes in the cluster about a card reader update. UpdateHpCardReader
 * serializes the ip and ordinal as JSON. NotifyNodes then sends one GET to /api/ClusterNotify on
 * each node from LoadNodes and does not wait for replies, since the callback is empty. The node
 * list is read once, from the injected repository or from a new database context, and kept in
 * _nodes. LoadNodes raises NodesLoaded with the node count on every call, and
 * ClusterNotifierFactory uses that count.
 */
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Dao;
using ZenmeBex.Web.Helpers;
using Newtonsoft.Json;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace ZenmeBex.Web.Cluster
{
  public class ClusterNotifier : IClusterNotifier
  {
    private IClusterNodeRepository _nodeRepo;
    private IList<ClusterNode> _nodes;
    public event NodeEvent NodesLoaded;

    public ClusterNotifier()
    { }

    public ClusterNotifier(IClusterNodeRepository nodeRepo)
    {
      _nodeRepo = nodeRepo;
    }

    public void UpdateHpCardReader(string ip, uint ordinal)
    {
      HpCardSyncData data = new HpCardSyncData() { Ip = ip, Ordinal = ordinal };
      NotifyNodes(ClusterNotifyAction.HpCardSync, JsonConvert.SerializeObject(data));
    }

    private void NotifyNodes(ClusterNotifyAction action, string data)
    {
      IList<ClusterNode> nodes = LoadNodes();
      if (nodes.Count > 0)
      {
        // One request object, with the same action and data, is reused for every node.
        RestRequest request = new RestRequest("/api/ClusterNotify", Method.GET);
        request.AddParameter("action", action);
        request.AddParameter("data", data);
        foreach (ClusterNode node in nodes)
        {
          UnsecureRestClient client = new UnsecureRestClient(node.Ip);
          client.ExecuteAsync(request, NotifyNodeCallback);
        }
      }
    }

    private void NotifyNodeCallback(IRestResponse response, RestRequestAsyncHandle handle)
    {
    }

    private IList<ClusterNode> LoadNodes()
    {
      if (_nodes == null)
      {
        if (_nodeRepo != null)
        {
          _nodes = LoadNodes(_nodeRepo);
        }
        else
        {
          using (ZenmeBexDbContext context = new ZenmeBexDbContext())
          {
            ClusterNodeRepository repo = new ClusterNodeRepository(context);
            _nodes = LoadNodes(repo);
          }
        }
      }

      // This is raised on every call, including calls that use the cached list, so subscribers see
      // the count each time.
      NodesLoaded(_nodes.Count);

      return _nodes;
    }

    private IList<ClusterNode> LoadNodes(IClusterNodeRepository repo)
    {
      // Only server nodes other than the current one that were active within the last 10 minutes
      // are kept; a node last active 11 minutes ago is skipped. The result is cached by the
      // caller, so it does not change for the life of this instance.
      DateTime timeout = DateTime.Now.AddMinutes(-10);
      return repo.All(true).Where(
        e => e.Type == Contracts.Enums.NodeType.Server
          && e.Id != ClusterNodeHelper.CurrentNode.Id
          && e.LastAction > timeout
        ).ToList();
    }
  }
}
