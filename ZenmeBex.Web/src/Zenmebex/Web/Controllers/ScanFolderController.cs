/*
 * Edits root scan folder flows with all of ScanFlowController's actions, changing only the flow
 * type. New flows get FlowType.ScanFolder, and the base Edit sends any flow whose type's name
 * differs to the controller of that name. A scan folder flow opened in ScanFlow's editor therefore
 * lands here.
 */
using System.Web.Mvc;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Web.Controllers
{
    /// <summary>
    /// The editor of the root scan folder flows (FlowType.ScanFolder).
    /// </summary>
    [Authorize(Roles = "Admin")]
    public class ScanFolderController : ScanFlowController
    {
        public ScanFolderController(IScanFlowRepository flowRepo, IScanParameterRepository parameterRepo, IScanParameterConfigurationRepository configurationRepo,
            IDestinationRepository destinationRepo, IDepartmentRepository departmentRepo, IGroupRepository groupRepo)
            : base(flowRepo, parameterRepo, configurationRepo, destinationRepo, departmentRepo, groupRepo)
        {
        }

        /// <summary>
        /// Used both to stamp new flows and to decide which flows this editor keeps rather than
        /// redirects.
        /// </summary>
        protected override FlowType Type()
        {
            return FlowType.ScanFolder;
        }
    }
}
