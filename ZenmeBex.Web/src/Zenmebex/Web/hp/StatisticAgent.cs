/*
 * Receives job statistics from devices as a WCF service and forwards each accounted job to this
 * application's own REST endpoint. EndJobNotification parses the payload into a Copy and posts it
 * asynchronously to api/Copy on localhost. When parsing throws or the post fails, the raw payload
 * is written to a file under the temp folder instead. The device always gets Ack.OK.
 */
using System;
using System.IO;
using OXPd.Common;
using RestSharp;
using OXPd.Service.StatisticsAgent;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Web.Helpers;
using OXPd.Helpers;
using NLog;

namespace ZenmeBex.Web.hp
{
    using System;
    using System.ServiceModel;
    using System.ServiceModel.Activation;

    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    [ServiceBehavior(AddressFilterMode = AddressFilterMode.Any, ValidateMustUnderstand = true)]
    public class StatisticAgent: IStatisticsAgentService
    {
        private Logger _log = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// A null copy means the job is not accounted, so nothing is sent or saved. Exceptions
        /// thrown while starting the post are caught here too and lead to a saved payload.
        /// </summary>
        public Ack EndJobNotification(string deviceId, string jobId, uint ordinal, XMLElementContainer payload, string serverContextId)
        {
            try
            {
                var copy = AccountingParser.ParseJob(payload.ToOXPdJobStatisticsData(), serverContextId);
                if (copy != null)
                {
                    SendRestRequest(copy, serverContextId, payload);
                }
            }
            catch (Exception ex)
            {
                _log.Error(ex, "Error while processing accounting data from {0} ({1}) with id: {2}, ordinal: {3}", deviceId, serverContextId, jobId, ordinal);
                SaveAccountingData(serverContextId, payload);
            }
            return Ack.OK;
        }

        private void SaveAccountingData(string serverContextId, XMLElementContainer payload)
        {
            // Splitting on invalid file name characters and joining with "_" replaces each one; on
            // Windows "dev:1" becomes "dev_1". A null id gives an empty name.
            string deviceName = string.Join("_", (serverContextId ?? string.Empty).Split(Path.GetInvalidFileNameChars()));
            // Local time to the second: two saves for one device within the same second write the
            // same name, and WriteAllText replaces the earlier file.
            string jobName = string.Format("{0:yyyyMMddHHmmss}-{1}.hp", DateTime.Now, deviceName);
            // WriteAllText does not create folders; the zenmebex\jba folder under the temp path
            // has to exist already.
            File.WriteAllText(Path.Combine(Path.GetTempPath(), "zenmebex", "jba", jobName), payload.ToString());
            _log.Debug("Saving accounting data: {0}", jobName);
        }

        public void SendRestRequest(Copy copy, string serverContextId, XMLElementContainer payload)
        {
            var binding = IISHelper.GetBinding("127.0.0.1");
            var address = string.Format("http://localhost:{0}", binding.Port);
            var client = new RestClient(address);
            var request = new RestRequest("api/Copy", Method.POST);
            request.RequestFormat = DataFormat.Json;
            request.AddBody(copy);
            // Fire and forget: the callback logs a failed POST and saves its payload.
            client.ExecuteAsync(request, (response, requestHandle) => Callback(response, serverContextId, payload));
        }

        private void Callback(IRestResponse response, string serverContextId, XMLElementContainer payload)
        {
            // An incomplete request or any status of 400 and above counts as failed.
            if (response.ResponseStatus != ResponseStatus.Completed || (int)response.StatusCode >= 400)
            {
                _log.Error(response.ErrorException, "Error while posting accounting data: {0} {1} {2}", response.ResponseStatus, response.StatusCode, response.ErrorMessage);
                SaveAccountingData(serverContextId, payload);
            }
        }

        /// <summary>
        /// Converts the payload and discards the result; nothing is accounted for delivered sheets.
        /// </summary>
        public void PrintedSheetDeliveredNotification(string deviceId, string jobId, XMLElementContainer payload, string serverContextId)
        {
            payload.ToOXPdPrintedSheetDeliveredData();
        }

        public void ScannedSheetDeliveredNotification(string deviceId, string jobId, XMLElementContainer payload, string serverContextId)
        {
            payload.ToOXPdScannedSheetDeliveredData();
        }
    }
}
