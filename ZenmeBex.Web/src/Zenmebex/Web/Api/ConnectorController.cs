/*
 * Lists the print directories a user sees on a terminal. It combines queue settings from the
 * static configuration, the connectors granted through the user's groups, and pending job counts
 * from the job repository.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web.Http;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Dto;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Converter;
using ZenmeBex.Dao;
using ZenmeBex.Storage;
using ZenmeBex.Web.Helpers;
using ZenmeBex.Web.Models;
using NLog;
using ZenmeBex.ScanBackend;

namespace ZenmeBex.Web.Api
{
    [Helpers.HttpsAuthorize]
    public class ConnectorController : ApiController
    {
        private IUserRepository UserRepo { get; set; }
        private IGroupRepository GroupRepo { get; set; }
        private IJobRepository JobRepo { get; set; }

        public ConnectorController(IUserRepository userRepo, IGroupRepository groupRepo, IJobRepository jobRepo)
        {
            UserRepo = userRepo;
            GroupRepo = groupRepo;
            JobRepo = jobRepo;
        }

        public IEnumerable<PrintDirectory> Get(long user, bool showConnectors = false)
        {
            List<PrintDirectory> result = new List<PrintDirectory>();
            // Unless queues are disabled, two pseudo-directories with ids -1 and -2, for waiting
            // and stopped jobs, lead the list ahead of the name-sorted connectors.
            if (!Helpers.StaticHolder.Configuration.Print.DisableQueues) {
                result.Add(new PrintDirectory() { Id = -1, State = JobState.Waiting, Name = JobState.Waiting.ToString() });
                result.Add(new PrintDirectory() { Id = -2, State = JobState.Stop, Name = JobState.Stop.ToString() });
            }
            GroupEvaluate eval = new GroupEvaluate(UserRepo, GroupRepo, user);
            var connectors = eval.Connectors().OrderBy(e => e.Name);
            bool shared = Helpers.StaticHolder.Configuration.Print.UseSharedSpooler;
            foreach (Destination connector in connectors) {
                // A PopPrint connector appears only while jobs in its queue are in
                // DestinationSelected state, and it carries that count. The available jobs are
                // queried again for each PopPrint connector.
                if (connector.Type == DestinationTypes.PopPrint) {      // PopPrint
                    int count = JobRepo.Available(shared).Count(e => e.Queue.Id == connector.Id && e.State == JobState.DestinationSelected);
                    if (count > 0) {
                        result.Add(new PrintDirectory() { Id = connector.Id, Name = connector.Name, Count = count, State = JobState.DestinationSelected });
                    }
                } else if (showConnectors && DestinationTypesHelper.IsVisibleOnTerminal(connector.Type)) {
                    result.Add(new PrintDirectory() { Id = connector.Id, Name = connector.Name, State = JobState.Unknown });
                }
            }
            return result;
        }
    }
}
