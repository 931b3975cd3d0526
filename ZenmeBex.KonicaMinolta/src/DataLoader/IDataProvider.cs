/*
 * Defines the data operations the Konica Minolta side relies on: loading, printing, previewing and
 * deleting a user's jobs; authenticating or creating users; looking up devices; reading scan
 * flows, their parameters and list items, configuration, mailboxes and translations; and reporting
 * copies and spooled files. OfflineProvider implements it from local JSON files and fixed values.
 */
using System.Collections.Generic;
using System.Globalization;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Contracts.Dto;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.HelperObjects;
using ZenmeBex.Ipp;

namespace ZenmeBex.KonicaMinolta.DataLoader
{
    public interface IDataProvider
    {
        IList<Job> LoadJobs(long userId, JobState state, long queue);
        bool Print(long userId, string ip, IEnumerable<long> ids, PrintOptions options);
        bool PrintAll(long userId, string ip, JobState state, long queueId, PrintOptions options);
        string Preview(long id);
        /// <summary>
        /// Credential keys are credential type names. OfflineProvider returns null when no single
        /// user matches.
        /// </summary>
        User Authenticate(IDictionary<string, string> credentials);

        IList<PrintDirectory> LoadConnectors(long user);

        Job Detail(long jobId);

        bool Delete(long userId, IEnumerable<long> ids);

        bool DeleteAll(long userId, JobState state, long queueId);

        void Account(Copy copy);

        IList<Copy> NotAccountedCopies(string ip);

        /// <summary>
        /// A device can be looked up either by network address or by id.
        /// </summary>
        Device Device(string ip);
        Device Device(long id);

        bool Logout(long userId, string ip);

        IList<ScanFlow> Flows(long userId);
        IList<ScanParameterConfiguration> Parameters(long flowId);
        Config GetZenmeBexConfig();
        IDictionary<string, string> ListItems(long listId);

        bool StoreParameters(string sessionId, IDictionary<string, string> parameters);

        IDictionary<string, string> Translation(CultureInfo info);

        void Spool(string jobFile, string jobOwner, string jobName);

        IList<MailboxConfiguration> LoadMailboxes();

        AccessInfo Access(long userId);

        User CreateUser(long connectorId, string name, string surname, string email);

        bool InitScan(string path);

        string GetUserLoginById(long id);
    }
}
