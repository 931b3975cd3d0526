/*
 * Passes its three repositories to DestinationController and, through the overridden Processing
 * hook, reports ProcessingType.MobileOcr; all its actions are inherited and limited to the Admin
 * role.
 */
using System.Web.Mvc;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Web.Controllers
{
    [Authorize(Roles = "Admin")]
    public class MobileOcrController : DestinationController
    {
        public MobileOcrController(IDestinationRepository repo, IScanFlowRepository flowRepo, IGroupRepository groupRepo) : base(repo, flowRepo, groupRepo)
        {
        }
        protected override ProcessingType Processing()
        {
            return ProcessingType.MobileOcr;
        }
    }
}
