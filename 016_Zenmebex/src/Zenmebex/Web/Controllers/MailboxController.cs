using System.Web.Mvc;
using ZenmeBex.Contracts;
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
    }
}
