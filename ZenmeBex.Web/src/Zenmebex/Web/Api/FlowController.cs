using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Web.Helpers;

namespace ZenmeBex.Web.Api
{
    /// <summary>
    /// A user's scan flows for the Konica Minolta panel's scan app (006).
    /// </summary>
    [HttpsAuthorize]
    public class FlowController : BaseApiController
    {
        private IUserRepository UserRepo { get; set; }
        private IGroupRepository GroupRepo { get; set; }

        public FlowController(IUserRepository userRepo, IGroupRepository groupRepo)
        {
            UserRepo = userRepo;
            GroupRepo = groupRepo;
        }

        /// <summary>
        /// The flows the panels' scan screen lists for the user, each with its output and
        /// parameters.
        /// </summary>
        public IEnumerable<ScanFlow> Get(long userId)
        {
            return new GroupEvaluate(UserRepo, GroupRepo, userId).ScanFlows()
                .Where(e => e.Enabled && e.Type == FlowType.ScanFlow).OrderBy(e => e.Order)
                .Select(e => new ScanFlow { Id = e.Id, Name = e.Name, Enabled = e.Enabled, Order = e.Order, OutputJson = e.OutputJson, ScanParameters = ParameterController.Copy(e) })
                .ToList();
        }
    }
}
