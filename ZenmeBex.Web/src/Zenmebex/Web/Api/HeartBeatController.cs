using System;
using System.Web.Http;
using ZenmeBex.Contracts;

namespace ZenmeBex.Web.Api
{
    /// <summary>
    /// A printing node tells that it is alive; its jobs stay in the job lists while it does.
    /// </summary>
    public class HeartBeatController : ApiController
    {
        private IClusterNodeRepository NodeRepo { get; set; }

        public HeartBeatController(IClusterNodeRepository nodeRepo)
        {
            NodeRepo = nodeRepo;
        }

        public void Get(long id)
        {
            var node = NodeRepo.Get(id);
            node.LastAction = DateTime.Now;
            NodeRepo.Update(node);
        }
    }
}
