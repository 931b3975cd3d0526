/*
 * Fetches the configuration from another server node whose config timestamp is equal to or newer
 * than this node's, and returns it. Run queries the cluster nodes and picks the server with the
 * highest Config value that is not the local node. It calls that server's api/Config over REST and
 * deserializes the JSON body into a Config, then stores the remote timestamp as the local one. A
 * missing node, a null remote timestamp or an empty body yields null.
 */
using System;
using System.Linq;
using Newtonsoft.Json;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Enums;
using ZenmeBex.Dao;
using ZenmeBex.Web.Helpers;
using ClusterRole = ZenmeBex.Contracts.Enums.NodeType;

namespace ZenmeBex.Web.Tasks {
    public class ConfigSync {
        private string AppDataDirectory { get; set; }

        public ConfigSync(string appData) {
            AppDataDirectory = appData;
        }

        public Config Run() {
            Config ret = null;
            
            using (var context = new ZenmeBexDbContext()) {
                var clusterRepo = new ClusterNodeRepository(context);
                var localNode = ClusterNodeHelper.CurrentNode;
                var remoteNode = clusterRepo.All(true).Where(e => e.Type == ClusterRole.Server && e.Id != localNode.Id).OrderByDescending(e => e.Config).FirstOrDefault();

                if (remoteNode?.Config != null && (localNode.Config == null || localNode.Config <= remoteNode.Config)) {
                    ret = ReloadConfig(remoteNode.Ip);
                    // This runs whether or not a config came back, so an empty response still
                    // moves the local timestamp forward.
                    ClusterNodeHelper.UpdateConfigTimestamp(remoteNode.Config.Value);
                }
            }

            return ret;
        }

        private static Config ReloadConfig(string ip) {
            var client = new UnsecureRestClient(ip);
            var request = new RestSharp.RestRequest("api/Config");

            var response = client.Execute(request);
            
            if (!string.IsNullOrEmpty(response.Content))
            {
                return JsonConvert.DeserializeObject<Config>(response.Content);
            }

            return null;
        }
    }
}
