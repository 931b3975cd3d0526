using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web.Http;
using Newtonsoft.Json.Linq;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.ScanBackend;
using ZenmeBex.Web.Helpers;

namespace ZenmeBex.Web.Api
{
    /// <summary>
    /// A scan flow's parameters for the Konica Minolta panel's scan app (006), and the values the
    /// user gave them for a scan.
    /// </summary>
    [HttpsAuthorize]
    public class ParameterController : BaseApiController
    {
        private IScanFlowRepository FlowRepo { get; set; }

        public ParameterController(IScanFlowRepository flowRepo)
        {
            FlowRepo = flowRepo;
        }

        public IEnumerable<ScanParameterConfiguration> Get(long flowId)
        {
            return Copy(FlowRepo.Get(flowId));
        }

        /// <summary>
        /// Keeps a scan job's values ("sessionId": the panel's session and job, "parameters": the
        /// values with the device's address as DeviceIP) where the scan's descriptor parser reads
        /// them when the scan arrives.
        /// </summary>
        public bool Post([FromBody]JObject request)
        {
            var file = KMDescriptorParser.ResolveParameterFile(request["sessionId"] + ".json");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, request["parameters"].ToString());
            return true;
        }

        /// <summary>
        /// The flow's parameters without the link back to the flow.
        /// </summary>
        internal static ICollection<ScanParameterConfiguration> Copy(ScanFlow flow)
        {
            return flow.ScanParameters
                .Select(e => new ScanParameterConfiguration { Id = e.Id, Parameter = e.Parameter, DefaultValue = e.DefaultValue, Editable = e.Editable, Order = e.Order })
                .ToList();
        }
    }
}
