using System.Web.Mvc;
using Newtonsoft.Json;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Web.Controllers
{
    /// <summary>
    /// The editor of the flows that take their documents from a mailbox (FlowType.Mailbox).
    /// </summary>
    [Authorize(Roles = "Admin")]
    public class MailboxController : ScanFlowController
    {
        public MailboxController(IScanFlowRepository flowRepo, IScanParameterRepository parameterRepo, IScanParameterConfigurationRepository configurationRepo,
            IDestinationRepository destinationRepo, IDepartmentRepository departmentRepo, IGroupRepository groupRepo)
            : base(flowRepo, parameterRepo, configurationRepo, destinationRepo, departmentRepo, groupRepo)
        {
        }

        protected override FlowType Type()
        {
            return FlowType.Mailbox;
        }

        /// <summary>
        /// The mailbox whose mails the flow takes (its input, which the service reads through
        /// api/Mailboxes).
        /// </summary>
        protected override void UpdateInput(ScanFlow flow)
        {
            var mailbox = new MailboxConfiguration();
            UpdateModel(mailbox, "MailboxDestConf");
            flow.Input = flow.Input ?? new Destination { Type = DestinationTypes.Mailbox };
            flow.Input.Name = flow.Name;
            flow.Input.ConnectionString = JsonConvert.SerializeObject(mailbox);
        }
    }
}
