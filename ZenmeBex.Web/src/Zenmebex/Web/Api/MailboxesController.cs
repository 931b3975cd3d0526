using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using Newtonsoft.Json;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Web.Helpers;

namespace ZenmeBex.Web.Api
{
    /// <summary>
    /// The mailboxes that the service (006) reads for mobile print and mobile OCR.
    /// </summary>
    [HttpsAuthorize]
    public class MailboxesController : BaseApiController
    {
        private IDestinationRepository DestRepo { get; set; }
        private IScanFlowRepository FlowRepo { get; set; }

        public MailboxesController(IDestinationRepository destRepo, IScanFlowRepository flowRepo)
        {
            DestRepo = destRepo;
            FlowRepo = flowRepo;
        }

        /// <summary>
        /// Each destination that holds a mailbox's settings (the types whose configuration the
        /// destination editor and the migration read as a mailbox), with its id; the flow whose
        /// input it is, else the flow its settings name, reads its mails (0: mobile print).
        /// </summary>
        public IEnumerable<MailboxConfiguration> Get()
        {
            var flows = FlowRepo.All(e => e.Input).Where(e => e.Input != null).ToList();
            return DestRepo.All().Where(e => e.Type == DestinationTypes.Mailbox || e.Type == DestinationTypes.WebDAV).ToList().Select(e =>
            {
                var mailbox = JsonConvert.DeserializeObject<MailboxConfiguration>(e.ConnectionString);
                mailbox.Id = e.Id;
                mailbox.FlowId = flows.FirstOrDefault(f => f.Input.Id == e.Id)?.Id ?? mailbox.FlowId;
                return mailbox;
            }).ToList();
        }
    }
}
