/*
 * Implements IDataProvider by calling the cluster's REST API through ClusterRestClient, which
 * moves between server URLs on failure. InitNode registers this node and stores the returned
 * ClusterNode in _currentNode. RegisterJob, RemoveJobs and HeartBeat send nothing until
 * _currentNode is set. ReloadServers replaces the client's URL list with the Ip values of recently
 * active nodes, so later requests go to addresses in the format InitNode builds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Newtonsoft.Json;
using NLog;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Lpd.Common;
using RestSharp;

namespace ZenmeBex.PrintingNode.DataLoader
{
    class ZenmeBexProvider : IDataProvider
    {

        /// <summary>
        /// Set only by InitNode; null until it succeeds.
        /// </summary>
        private ClusterNode _currentNode;
        private readonly ClusterRestClient _client;
        private readonly Logger _log = LogManager.GetCurrentClassLogger();

        public ZenmeBexProvider(string url)
        {
            _client = new ClusterRestClient(url);
        }

        public ZenmeBexProvider(string[] urls)
        {
            _client = new ClusterRestClient(urls);
        }

        public ClusterNode InitNode(string hostname, string ip, int port)
        {
            var request = new RestRequest("api/Node", Method.POST) { RequestFormat = DataFormat.Json };
            ClusterNode node = new ClusterNode() { Hostname = hostname, Ip = String.Format("https://{0}:{1}", ip, port), Version = VersionInfo.ToString()};
            request.AddBody(node);
            var response = _client.Execute<ClusterNode>(request);
            // Any status other than 200 throws, so no node identity is kept.
            if (response.StatusCode != HttpStatusCode.OK)
            {
                throw new Exception("Cannot load info about node..");
            }
            _currentNode = response.Data;
            return response.Data;
        }

        public IList<ClusterNode> ReloadServers()
        {
            var request = new RestRequest("api/Node", Method.GET);
            var response = _client.Execute<List<ClusterNode>>(request);
            //Take the last 16 minutes as online
            DateTime loImitOnline = DateTime.Now.AddMinutes(-16);
            var onlineNodes = response.Data.Where(e => e.LastAction > loImitOnline).ToList();
            // With no online nodes the old URL list is kept, so this method never gives the client
            // an empty list.
            if (onlineNodes.Count > 0)
            {
                _client.UpdateUrls(onlineNodes.Select(e => e.Ip).ToList());
            }
            return onlineNodes;
        }

        public bool RegisterJob(PrintJob printJob)
        {
            bool result = false;
            // Needs a registered node with a positive Id; otherwise the method returns false
            // without calling the server.
            if (_currentNode != null && _currentNode.Id > 0)
            {
                var request = new RestRequest("Spooler/Accept", Method.POST);
                request.AddParameter("filename", printJob.DataFile.Filename);
                request.AddParameter("user", printJob.Owner);
                request.AddParameter("title", printJob.Name);
                request.AddParameter("pdl", printJob.DataFile.Pdl);
                request.AddParameter("nodeId", _currentNode?.Id);
                request.AddParameter("queue", printJob.Queue);
                // Requires ControlFile to be a PrintFile; any other type makes the cast throw
                // InvalidCastException.
                request.AddParameter("hostname", ((Lpd.Common.PrintFile)printJob.ControlFile).HostName);
                request.AddParameter("sourceIp", GetSourceIp(printJob));
                var response = _client.Execute<int>(request);
                if (response.StatusCode != HttpStatusCode.OK)
                {
                    _log.Error("Error during requesting ZenmeBex (status: {0}, error: {1})", response.StatusCode,
                        response.ErrorMessage);
                    // Forcing -1 makes a failed call return false, because only a server reply of
                    // 0 means the job was accepted.
                    response.Data = -1;
                }
                result = (response.Data == 0);
            }
            return result;
        }

        private string GetSourceIp(PrintJob printJob)
        {
            string result = printJob.SourceIp;

            // A loopback source is replaced by this node's own parsed address, so the server
            // records the node's address instead of loopback.
            if (result == "localhost" || result == "127.0.0.1")
            {
                if (_currentNode != null)
                {
                    result = _currentNode.ParseIp();
                }
            }

            return result;
        }

        public IDictionary<long, string> RemoveJobs()
        {
            // Stays null when no node is registered or the server does not answer 200.
            Dictionary<long, string> result = null;
            if (_currentNode != null)
            {
                var request = new RestRequest("Api/RemoveJobs", Method.GET);
                request.AddParameter("nodeId", _currentNode.Id);
                var response = _client.Execute(request);

                if (response.StatusCode == HttpStatusCode.OK)
                {
                    // The body must be a JSON object whose keys parse as long, e.g. {"12":"x"}
                    // gives key 12 with value x.
                    result =
                        JsonConvert.DeserializeObject<Dictionary<long, string>>(response.Content);
                }
            }
            return result;
        }

        public void HeartBeat()
        {
            if (_currentNode != null)
            {
                var request = new RestRequest(String.Format("Api/HeartBeat/{0}", _currentNode.Id), Method.GET);
                // The response is ignored; a failed heartbeat shows only as the client's failover
                // warnings.
                _client.Execute(request);
            }
        }

        public bool CheckServerStatus()
        {
            var request = new RestRequest("Api/Status", Method.GET);
            var response = _client.Execute(request);
            // Matches only the exact JSON string literal "ok", quotes included; any other body, or
            // an empty one, gives false.
            return response.Content == "\"ok\"";
        }
    }
}
