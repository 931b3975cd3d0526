/*
 * Client for the ZenmeBex server's HTTP API, serving both the device-side data contract and the
 * calls made by the service's timers. Each method builds a fresh RestSharp client against the base
 * URL given to the constructor and sends one request. It turns the reply into a result through
 * RestSharp's typed Data, through Json.NET over the raw Content, or by parsing the body as a
 * boolean. The URL is the only state kept between calls. Failures are handled per method: some
 * log, some throw, some return null.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Net;
using Newtonsoft.Json;
using NLog;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Contracts.Dto;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.HelperObjects;
using ZenmeBex.Ipp;
using ZenmeBex.KonicaMinolta.DataLoader;
using ZenmeBex.KonicaMinolta.Exceptions;
using ZenmeBex.Lpd.Common;
using RestSharp;

namespace ZenmeBex.Service
{
    /// <summary>
    /// Class will serves all operations wished to perform on ZenmeBex REST API
    /// </summary>
    public class ZenmeBexProvider : IDataProvider, IServiceProvider
    {
        private readonly string _zenmeBexUrl;
        private readonly Logger _log = LogManager.GetCurrentClassLogger();


        public ZenmeBexProvider(string url)
        {
            _zenmeBexUrl = url;
            // These are process-wide settings, so they apply to every HTTP connection the service
            // makes after construction, not only to this class. Turning Expect100Continue off
            // makes POSTs send their body at once instead of waiting for a 100 Continue reply.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls|SecurityProtocolType.Tls11|SecurityProtocolType.Tls12;
            ServicePointManager.Expect100Continue = false;
        }

        #region IDataProvider Members


        /// <summary>
        /// Returns RestSharp's deserialized Data, which stays null if no list could be read from
        /// the reply.
        /// </summary>
        public IList<PrintDirectory> LoadConnectors(long userId)
        {
            var client = new RestClient(_zenmeBexUrl);
            var request = new RestRequest("api/Connector");
            request.AddParameter("user", userId);
            return (client.Execute<List<PrintDirectory>>(request)).Data;

        }

        /// <summary>
        /// The job state is sent as the query parameter named connector, alongside user and queue.
        /// </summary>
        public IList<Job> LoadJobs(long userId, JobState state, long queue)
        {
            var client = new RestClient(_zenmeBexUrl);
            var request = new RestRequest("api/Job");
            request.AddParameter("user", userId);
            request.AddParameter("connector", state);
            request.AddParameter("queue",queue);
            return (client.Execute<List<Job>>(request)).Data;
        }

        /// <summary>
        /// Posts the user, device IP, chosen job ids and options as JSON. The result comes from
        /// bool.Parse on the raw body, so a body of true gives true, while an empty or non-boolean
        /// body makes bool.Parse throw rather than return false.
        /// </summary>
        public bool Print(long userId, string ip,  IEnumerable<long> ids, PrintOptions options)
        {
            var client = new RestClient(_zenmeBexUrl);

            var request = new RestRequest("api/Print", Method.POST)
            {
                RequestFormat = DataFormat.Json
            };
            var printRequest = new
            {
                User = userId,
                Ip = ip,
                Jobs=ids,
                Options=options
            };

            request.AddBody(printRequest);
            var printResult = client.Execute<bool>(request);
            return bool.Parse(printResult.Content);
        }

        /// <summary>
        /// Uses the same endpoint as Print, but the body carries the queue id and job state in
        /// place of a list of job ids; the reply is parsed the same way.
        /// </summary>
        public bool PrintAll(long userId, string ip, JobState state, long queueId, PrintOptions options)
        {
            var client = new RestClient(_zenmeBexUrl);

            var request = new RestRequest("api/Print", Method.POST)
            {
                RequestFormat = DataFormat.Json
            };
            var printRequest = new
            {
                User = userId,
                Ip = ip,
                Options = options,
                QueueId = queueId,
                State = state,
                
            };

            request.AddBody(printRequest);
            var printResult = client.Execute<bool>(request);
            return bool.Parse(printResult.Content);
        }

        public Job Detail(long jobId)
        {
            var client = new RestClient(_zenmeBexUrl);
            var request = new RestRequest($"api/Job/{jobId}");
            return (client.Execute<Job>(request)).Data;
        }

        /// <summary>
        /// Sends a DELETE whose JSON body lists the jobs to remove; DeleteAll below uses the same
        /// route with queue and state in place of ids.
        /// </summary>
        public bool Delete(long userId, IEnumerable<long> ids)
        {
            var client = new RestClient(_zenmeBexUrl);

            var request = new RestRequest("api/Job", Method.DELETE)
            {
                RequestFormat = DataFormat.Json
            };
            var printRequest = new
            {
                User = userId,
                Jobs = ids,
            };

            request.AddBody(printRequest);
            var response = client.Execute<bool>(request);
            return bool.Parse(response.Content);
        }

        public bool DeleteAll(long userId, JobState state, long queueId)
        {
            var client = new RestClient(_zenmeBexUrl);

            var request = new RestRequest("api/Job", Method.DELETE)
            {
                RequestFormat = DataFormat.Json
            };
            var printRequest = new
            {
                User = userId,
                QueueId = queueId,
                State = state
            };

            request.AddBody(printRequest);

            var response = client.Execute<bool>(request);
            return bool.Parse(response.Content);
        }

        /// <summary>
        /// The response, including any failure, is not inspected.
        /// </summary>
        public void Account(Copy copy)
        {
            var client = new RestClient(_zenmeBexUrl);

            var request = new RestRequest("api/Copy", Method.POST)
            {
                RequestFormat = DataFormat.Json
            };

            request.AddBody(copy);
            client.Execute(request);
        }

        public IList<Copy> NotAccountedCopies(string ip)
        {
            var client = new RestClient(_zenmeBexUrl);

            var request = new RestRequest("api/Copy");
            request.AddParameter("ip", ip);
            // Unlike the typed calls, this reads the raw Content and deserializes it with
            // Json.NET.
            var result = client.Execute(request);
            return JsonConvert.DeserializeObject<List<Copy>>(result.Content);
        }

        /// <summary>
        /// Looks a device up by IP as a query parameter; the overload below puts the numeric id in
        /// the path instead.
        /// </summary>
        public Device Device(string ip)
        {
            var client = new RestClient(_zenmeBexUrl);

            var request = new RestRequest("api/Device");
            request.AddParameter("ip",ip);
            var result = client.Execute(request);
            return JsonConvert.DeserializeObject<Device>(result.Content);
        }

        public Device Device(long id)
        {
            var client = new RestClient(_zenmeBexUrl);

            var request = new RestRequest($"api/Device/{id}");
            var result = client.Execute(request);
            return JsonConvert.DeserializeObject<Device>(result.Content);
        }


        //ZenmeBex returns jpeg as preview
        public string Preview(long id)
        {
            // Downloads the page preview to a file named after the id, e.g. 42.jpg, in the
            // process's current directory, and returns that relative name. The request gives up
            // after 2 seconds, and an HTTP error or timeout surfaces as an exception from
            // GetResponse.
            var request = (HttpWebRequest)WebRequest.Create($"{_zenmeBexUrl}/Preview/Page/{id}");
            request.Timeout = 2000;
            string preview = $"{id}.jpg";
            using (var file = System.IO.File.OpenWrite(preview))
            {
                using (var response = (HttpWebResponse)request.GetResponse())
                {
                    response.GetResponseStream()
                         .CopyTo(file);
                }
            }
            return preview;
        }

        /// <summary>
        /// Posts the credential dictionary as JSON, for instance the Card, PrintAll and Ip entries
        /// built by the network card reader. A 403 reply throws AuthenticationException with the
        /// status text. Any other reply is deserialized, and a missing user or an Id of zero or
        /// less comes back as null, so callers tell refusal (exception) apart from no match (null).
        /// </summary>
        public User Authenticate(IDictionary<string, string> credentials)
        {
            var client = new RestClient(_zenmeBexUrl);
            var request = new RestRequest("api/Authentication", Method.POST)
            {
                RequestFormat = DataFormat.Json
            };
            request.AddBody(credentials);
            var result = client.Execute(request);
            if (result.StatusCode == HttpStatusCode.Forbidden)
            {
                throw new AuthenticationException(result.StatusDescription);
            }
            var user = JsonConvert.DeserializeObject<User>(result.Content);
            if (user == null || user.Id <= 0)
            {
                return null;
            }
            return user;
        }

        /// <summary>
        /// Unlike the JSON calls, the user id and IP travel as plain request parameters on a
        /// DELETE.
        /// </summary>
        public bool Logout(long userId, string ip)
        {
            var client = new RestClient(_zenmeBexUrl);
            var request = new RestRequest("api/Authentication", Method.DELETE);
            request.AddParameter("userId",userId);
            request.AddParameter("ip",ip);
            var result = client.Execute<bool>(request);
            return bool.Parse(result.Content);
        }

        public IList<ScanFlow> Flows(long userId)
        {
            var client = new RestClient(_zenmeBexUrl);
            var request = new RestRequest("api/Flow");
            request.AddParameter("userId",userId);
            var result = client.Execute(request);
            return JsonConvert.DeserializeObject<List<ScanFlow>>(result.Content);
        }

        public IList<ScanParameterConfiguration> Parameters(long flowId)
        {
            var client = new RestClient(_zenmeBexUrl);
            var request = new RestRequest("api/Parameter");
            request.AddParameter("flowId", flowId);
            var result = client.Execute(request);
            return JsonConvert.DeserializeObject<List<ScanParameterConfiguration>>(result.Content);
        }

        public Contracts.Configuration.Config GetZenmeBexConfig()
        {
            var client = new RestClient(_zenmeBexUrl);
            var request = new RestRequest("api/Config");
            var result = client.Execute(request);
            return JsonConvert.DeserializeObject<Contracts.Configuration.Config>(result.Content);
        }


        public IDictionary<string, string> ListItems(long listId)
        {
            var client = new RestClient(_zenmeBexUrl);
            var request = new RestRequest($"api/ListItems/{listId}");
            var listItems = (client.Execute<Dictionary<string, string>>(request)).Data;
            return listItems;
        }

        public bool StoreParameters(string sessionId, IDictionary<string, string> parameters)
        {
            var client = new RestClient(_zenmeBexUrl);
            var request = new RestRequest($"api/Parameter")
            {
                RequestFormat = DataFormat.Json,
                Method = Method.POST
            };
            // The anonymous object serializes with property names sessionId and parameters, taken
            // from the variable names.
            var body = new
            {
                sessionId,
                parameters
            };

            request.AddBody(body);
            var storeResult = client.Execute(request);
            return bool.Parse(storeResult.Content);
        }

        /// <summary>
        /// Sends only the two-letter language code, e.g. de for de-DE, so regional variants share
        /// one translation table.
        /// </summary>
        public IDictionary<string, string> Translation(CultureInfo info)
        {
            var client = new RestClient(_zenmeBexUrl);
            var request = new RestRequest("Localization/Index");
            request.AddParameter("language", info.TwoLetterISOLanguageName);
            var result = client.Execute<Dictionary<string, string>>(request);
            return result.Data;
        }




        /// <summary>
        /// Asks the server to convert and accept a spooled file. Only a transport-level failure (no
        /// completed response) is logged. The integer the server returns and any HTTP error status
        /// are ignored, and nothing is returned to the caller.
        /// </summary>
        public void Spool(string jobFile, string jobOwner, string jobName)
        {
            var client = new RestClient(_zenmeBexUrl);
            var request = new RestRequest("Spooler/ConvertAndAccept", Method.POST);
            request.AddParameter("filename", jobFile);
            request.AddParameter("user", jobOwner);
            request.AddParameter("title", jobName);

            var response = client.Execute<int>(request);
            if (response.ResponseStatus!= ResponseStatus.Completed)
            {
                _log.Error("Error during requesting ZenmeBex (status: {0}, error: {1})", response.ResponseStatus, response.ErrorMessage);
            }
        }

        public IList<MailboxConfiguration> LoadMailboxes()
        {
            var client = new RestClient(_zenmeBexUrl);
            var request = new RestRequest("api/Mailboxes");

            return (client.Execute<List<MailboxConfiguration>>(request)).Data;
        }

        public AccessInfo Access(long userId)
        {
            RestClient client = new RestClient(_zenmeBexUrl);
            RestRequest request =new RestRequest($"api/Access/{userId}");
            return client.Execute<AccessInfo>(request).Data;
        }

        /// <summary>
        /// Sent with RestSharp's default method, passing connector id, name, surname and email as
        /// parameters; the reply body is deserialized into the new User.
        /// </summary>
        public User CreateUser(long connectorId, string name, string surname, string email)
        {
            RestClient client = new RestClient(_zenmeBexUrl);
            RestRequest request = new RestRequest("api/User");
            request.AddParameter("connectorId", connectorId);
            request.AddParameter("name", name);
            request.AddParameter("surname", surname);
            request.AddParameter("email", email);
            return JsonConvert.DeserializeObject<User>(client.Execute(request).Content);
        }

        public bool InitScan(string path)
        {
            var client = new RestClient(_zenmeBexUrl);
            var request = new RestRequest("mfp/Upload/Start", Method.POST);
            request.AddParameter("path", path);
            // The reply is read as a JSON string, and only the exact value done counts as success;
            // any other text gives false.
            return JsonConvert.DeserializeObject<string>(client.Execute(request).Content) == "done";
        }

        public ClusterNode CurrentNodeInfo()
        {
            var client = new RestClient(_zenmeBexUrl);
            var request = new RestRequest("api/Node");
            // hostname is always the literal localhost, not this machine's name.
            request.AddParameter("hostname", "localhost");
            request.Timeout = 120000;
            var resultClusterNode = client.Execute(request);

            // Each attempt may wait up to 120 seconds. Only timeouts are retried, at most five
            // more times, so the call can take about twelve minutes over six attempts before
            // giving up. Other failures fall straight through to deserialization of whatever
            // content arrived.
            int attempts = 0;
            while (resultClusterNode.ResponseStatus == ResponseStatus.TimedOut&&attempts<5)
            {
                attempts++;

                _log.Warn("Timeout.. give one more chance to get node info... {0}", attempts);

                resultClusterNode = client.Execute(request);
            }

            var nodeInfo = resultClusterNode.Content;
           
            return JsonConvert.DeserializeObject<ClusterNode>(nodeInfo);
        }

        public string GetUserLoginById(long id)
        {
            var client = new RestClient(_zenmeBexUrl);
            var request = new RestRequest("api/UserLogin");
            request.AddParameter("id", id);
            var result = client.Execute(request);
            // Strips the first and last character, the quotes of a JSON string: a body of "jdoe"
            // (six characters with quotes) gives Substring(1, 4) = jdoe. Escape sequences inside
            // are left as they are, and a body shorter than two characters throws.
            return result.Content.Substring(1,result.Content.Length-2);
        }

        public IList<string> LoadHotFolders()
        {
            var client = new RestClient(_zenmeBexUrl);
            var request = new RestRequest("HotFolder/List");
            var response = client.Execute<List<string>>(request);
            if (response.ResponseStatus != ResponseStatus.Completed)
            {
                _log.Error("Error during requesting ZenmeBex (status: {0}, error: {1})", response.ResponseStatus, response.ErrorMessage);
            }
            // The error is only logged; Data is still returned and can be null in that case.
            return response.Data;
        }

        public void StartHotFolderScan(string flow, string file, string name)
        {
            var client = new RestClient(_zenmeBexUrl);
            var request = new RestRequest("HotFolder/Incoming", Method.POST);
            request.AddParameter("flow", flow);
            request.AddParameter("file", file);
            // ExecuteAsync returns before the server answers, and the callback runs later and only
            // logs the reply, so the caller never learns whether delivery worked; name is used
            // only in that log line.
            client.ExecuteAsync(request, response =>
            {
                _log.Info("Scan {0} has been delivered for processing: {1}!", name,response.Content);
            });
        }


        #endregion

        /// <summary>
        /// Forwards a received print job's file, owner, title, PDL, queue, host name and source IP.
        /// Returns true only when a response completed and its integer body is 0; a transport
        /// failure is logged and gives false.
        /// </summary>
        public bool AcceptJob(PrintJob printJob)
        {
            var client = new RestClient(_zenmeBexUrl);
            var request = new RestRequest("Spooler/Accept", Method.POST);
            request.AddParameter("filename", printJob.DataFile.Filename);
            request.AddParameter("user", printJob.Owner);
            request.AddParameter("title", printJob.Name);
            request.AddParameter("pdl", printJob.DataFile.Pdl);
            request.AddParameter("queue", printJob.Queue);
            request.AddParameter("hostname", printJob.ControlFile.HostName);
            request.AddParameter("sourceIP", printJob.SourceIp);

            var result = client.Execute<int>(request);
            if (result.ResponseStatus != ResponseStatus.Completed)
            {
                _log.Error("Error during requesting ZenmeBex (status: {0}, error: {1})", result.ResponseStatus, result.ErrorMessage);
                return false;
            }
            return result.Data == 0;
        }


        /// <summary>
        /// Called once a day by AutomaticReportExecutor. ResponseStatus.Completed only means a
        /// reply arrived, so HTTP error statuses are not logged here, nor in the two methods below.
        /// </summary>
        public void GenerateAutomaticReports()
        {
            var client = new RestClient(_zenmeBexUrl);
            var request = new RestRequest("Api/AutomaticReport");
            var result = client.Execute(request);

            if (result.ResponseStatus != ResponseStatus.Completed)
            {
                _log.Error("Error during requesting ZenmeBex (status: {0}, error: {1})", result.ResponseStatus, result.ErrorMessage);
            }
        }


        /// <summary>
        /// SchedulerExecutor calls this before StartDeviceMonitoring on each hourly tick.
        /// </summary>
        public void StartScheduler()
        {
            var client = new RestClient(_zenmeBexUrl);
            var request = new RestRequest("api/Scheduler");
            var result = client.Execute(request);

            if (result.ResponseStatus != ResponseStatus.Completed)
            {
                _log.Error("Error during requesting ZenmeBex Scheduler (status: {0}, error: {1})", result.ResponseStatus, result.ErrorMessage);
            }
        }


        public void StartDeviceMonitoring()
        {
            var client = new RestClient(_zenmeBexUrl);
            // Unlike the scheduler call, this one is a POST.
            var request = new RestRequest("DeviceMonitoring/Check", Method.POST);
            var result = client.Execute(request);

            if (result.ResponseStatus != ResponseStatus.Completed)
            {
                _log.Error("Error during requesting ZenmeBex Device Monitor (status: {0}, error: {1})", result.ResponseStatus, result.ErrorMessage);
            }
        }
    }
}
