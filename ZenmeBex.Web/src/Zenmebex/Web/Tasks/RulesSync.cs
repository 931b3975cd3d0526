/*
 * Refreshes the local rule files from the server node holding the newest rules timestamp, but only
 * when that timestamp is strictly newer than this node's. For each rule context, Run downloads the
 * file through ReloadFile and writes it over the path RuleHolder gives. It then has RuleHolder
 * reload that context, and it stores the remote timestamp once all contexts are done.
 */
using System.IO;
using System.Linq;
using System.Net;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Enums;
using ZenmeBex.Dao;
using ZenmeBex.Rules;
using ZenmeBex.Web.Helpers;
using ZenmeBex.Web.License;
using RestSharp;
using ClusterNodeType = ZenmeBex.Contracts.Enums.NodeType;

namespace ZenmeBex.Web.Tasks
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
            using (var db = new ZenmeBexDbContext())
            {
                var rep = new ClusterNodeRepository(db);
                var cn = ClusterNodeHelper.CurrentNode;

                var master = rep.All(true).Where(e => e.Type == ClusterNodeType.Server).OrderByDescending(e => e.Rbe).FirstOrDefault();

                // The strict < means equal timestamps skip the download entirely, so an up-to-date
                // node makes no requests.
                if (master != null && master.Rbe != null && (cn.Rbe == null || cn.Rbe < master.Rbe))
                {
                    foreach (var context in System.Enum.GetValues(typeof (RuleContext)))
                    {
                        ReloadFile(master.Ip, (RuleContext) context);
                        RuleHolder.Instance.Reload((RuleContext) context);
                    }
                    ClusterNodeHelper.UpdateRbeTimestamp(master.Rbe.Value);
                }
            }
        }

        public static void ReloadFile(string ip, RuleContext context)
        {
            var client = new UnsecureRestClient(ip);
            var req = new RestRequest("api/UpdateRules");
            req.AddParameter("context", context);

            var resp = client.Execute(req);

            // Any status but 200 leaves the old file in place, yet Run still reloads that context.
            // The body is written as text, not as raw bytes.
            if (resp.StatusCode == HttpStatusCode.OK)
            {
                File.WriteAllText(RuleHolder.Instance.RulePath(context), resp.Content);
            }
        }
    }
}
