/*
 * Pulls the shared configuration from another server node in the cluster when that node's config
 * timestamp is at least as new as this node's. Run reads the nodes from the database, takes the
 * newest server other than the current one, fetches its api/Config over REST and deserializes the
 * JSON body, then stores the remote timestamp locally. It returns null when no node qualifies or
 * the body is empty.
 */
using System;
using System.Linq;
using Newtonsoft.Json;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Contracts.Enums;
using ZenmeBex.Dao;
using ZenmeBex.Web.Helpers;
using RestSharp;

namespace ZenmeBex.Web.SyncTasks
{
    public class ConfigSync
    {
        private string AppDataDirectory { get; set; }

        public ConfigSync(string appData)
        {
            AppDataDirectory = appData;
        }

        public Config Run()
        {
            Config result = null;
            using (var ctx = new ZenmeBexDbContext())
            {
                var repo = new ClusterNodeRepository(ctx);
                var current = ClusterNodeHelper.CurrentNode;
                // CurrentNode must not be null, since its Id is read in the query below.
                var node = repo.All(true).Where(e => e.Type == NodeType.Server && e.Id != current.Id).OrderByDescending(e => e.Config).FirstOrDefault();
                // With <=, equal timestamps still pass, so a node already in step downloads the
                // configuration again on every run.
                if (node != null && node.Config != null && (current.Config == null || current.Config <= node.Config))
                {
                    result = ReloadConfig(node.Ip);
                    ClusterNodeHelper.UpdateConfigTimestamp(node.Config.Value);
                }
            }
            return result;
        }

        private static Config ReloadConfig(string ip)
        {
            var client = new UnsecureRestClient(ip);
            var request = new RestRequest("api/Config");
            var response = client.Execute(request);
            if (!String.IsNullOrEmpty(response.Content))
            {
                return JsonConvert.DeserializeObject<Config>(response.Content);
            }
            return null;
        }
    }
}
