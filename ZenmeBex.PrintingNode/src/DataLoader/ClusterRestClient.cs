/*
 * Sends RestSharp requests to one of several base URLs and moves on to the next URL when a request
 * gets no completed response. _index points at the URL in use and _rotateIndex at the URL where
 * the current round started, so each Execute call tries each URL at most once and the next call
 * begins at the URL the last one ended on. UpdateUrls replaces the list and starts at a random
 * URL.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using NLog;
using RestSharp;
using System.Net;

namespace ZenmeBex.PrintingNode.DataLoader
{
    class ClusterRestClient
    {
        /// <summary>
        /// Position in Urls for the next request; NextServer and UpdateUrls keep it between 0 and
        /// Count-1.
        /// </summary>
        private int _index;
        /// <summary>
        /// Index where the current failover round began; NextServer reports false once _index wraps
        /// back to it.
        /// </summary>
        private int _rotateIndex;
        private IList<string> Urls { get; set; }
        private readonly Logger _log = LogManager.GetCurrentClassLogger();

        private ClusterRestClient()
        {
        }

        public ClusterRestClient(string url) : this()
        {
            Urls = new List<string>() {url};
        }

        public ClusterRestClient(IList<string> urls) : this()
        {
            Urls = urls;
        }

        /// <summary>
        /// Switch to next server if there is some...
        /// </summary>
        /// <returns>True if in loop...</returns>
        private bool NextServer()
        {
            // With 3 URLs and _rotateIndex 1, repeated failures move _index from 1 to 2 to 0 to 1,
            // and that third step returns false, which ends the loop.
            _index++;
            if (_index >= Urls.Count)
            {
                _index = 0;
            }
            return _index != _rotateIndex;
        }

        public IRestResponse Execute(IRestRequest request)
        {
            var client = new RestClient();
            IRestResponse response;
            do
            {
                // Only transport-level failures (ResponseStatus other than Completed) lead to
                // another server; an HTTP error status such as 500 still counts as completed.
                client.BaseUrl = new Uri(Urls[_index]);
                response = client.Execute(request);
                if (response.ResponseStatus != ResponseStatus.Completed)
                {
                    _log.Warn("Problem during requesting {0} from {1}.. trying another server if available..", Urls[_index], Urls.Count);
                }
            } while (response.ResponseStatus != ResponseStatus.Completed && NextServer());
            // The next call starts from the URL that answered, or from the starting URL if every
            // server failed.
            _rotateIndex = _index;
            return response;
        }

        public IRestResponse<T> Execute<T>(IRestRequest request) where T : new()
        {
            var client = new RestClient();
            IRestResponse<T> response;
            do
            {
                client.BaseUrl = new Uri(Urls[_index]);
                response = client.Execute<T>(request);
                if (response.ResponseStatus != ResponseStatus.Completed)
                {
                    _log.Warn("Problem during requesting {0} from {1}.. trying another server if available..", Urls[_index], Urls.Count);
                }
            } while (response.ResponseStatus != ResponseStatus.Completed && NextServer());
            _rotateIndex = _index;
            return response;
        }

        public void UpdateUrls(IList<string> urls)
        {
            Urls = urls;
            // Resets the round as well, so the next Execute can try every URL in the new list.
            _index = new Random().Next(Urls.Count);
            _rotateIndex = _index;
        }
    }
}
