/*
 * Admin-only controller that specializes the shared destination controller: it hands its three
 * repositories to the base and reports DAV processing and the "Storage" entity name.
 */
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;
using System.Web.Mvc;

namespace ZenmeBex.Web.Controllers
{
    [Authorize(Roles = "Admin")]
    public class StorageController : DestinationController
    {
        public StorageController(IDestinationRepository repo, IScanFlowRepository flowRepo, IGroupRepository groupRepo) : base(repo, flowRepo, groupRepo)
        {
        }

        /// <summary>
        /// Override that fixes this controller's processing type to DAV.
        /// </summary>
        protected override ProcessingType Processing()
        {
            return ProcessingType.DAV;
        }

        protected override string GetEntity()
        {
            return "Storage";
        }
    }
}
