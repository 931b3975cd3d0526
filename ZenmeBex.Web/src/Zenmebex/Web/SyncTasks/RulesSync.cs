/*
 * Copies the rule files of every rule context from the server node with the newest rules
 * timestamp, when that timestamp is not older than this node's. For each context, Run downloads
 * api/UpdateRules and overwrites the local file at RuleHolder's path, then reloads that context,
 * and it records the remote timestamp at the end.
 */
using System;
using System.IO;
using System.Linq;
using ZenmeBex.Contracts.Enums;
using ZenmeBex.Dao;
using ZenmeBex.Rules;
using ZenmeBex.Web.Helpers;
using RestSharp;

namespace ZenmeBex.Web.SyncTasks
{
    public class RulesSync
    {
        private string RulesPath { get; set; }
        public RulesSync(string rulesPath)
        {
            RulesPath = rulesPath;
        }

        public void Run()
        {
            using (var ctx = new ZenmeBexDbContext())
            {
                var repo = new ClusterNodeRepository(ctx);
                var current = ClusterNodeHelper.CurrentNode;
                // No node is excluded here, so the chosen server may be the current node itself.
                var node = repo.All(true).Where(e => e.Type == NodeType.Server).OrderByDescending(e => e.Rbe).FirstOrDefault();
                if (node != null && node.Rbe != null && (current.Rbe == null || current.Rbe <= node.Rbe))
                {
                    foreach (RuleContext value in Enum.GetValues(typeof(RuleContext)))
                    {
                        ReloadFile(node.Ip, value);
                        RuleHolder.Instance.Reload(value);
                    }
                    ClusterNodeHelper.UpdateRbeTimestamp(node.Rbe.Value);
                }
            }
        }

        private static void ReloadFile(string ip, RuleContext context)
        {
            var client = new UnsecureRestClient(ip);
            var request = new RestRequest("api/UpdateRules");
            request.AddParameter("context", context);
            var result = client.DownloadData(request);
            // A null download leaves the old file in place, and Run still reloads that context and
            // advances the timestamp.
            if (result != null)
            {
                File.WriteAllBytes(RuleHolder.Instance.RulePath(context), result);
            }
        }
    }
}
