using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using ZenmeBex.Contracts;
using ZenmeBex.Web.Helpers;
using ZenmeBex.Web.Models;

namespace ZenmeBex.Web.Api
{
    /// <summary>
    /// The items of a list parameter for the Konica Minolta panel's scan app (006).
    /// </summary>
    [HttpsAuthorize]
    public class ListItemsController : BaseApiController
    {
        private IScanParameterRepository ParameterRepo { get; set; }

        public ListItemsController(IScanParameterRepository parameterRepo)
        {
            ParameterRepo = parameterRepo;
        }

        /// <summary>
        /// Value to label, as the flow editor lists them (without its empty first item).
        /// </summary>
        public IDictionary<string, string> Get(long id)
        {
            return new ScanParameterViewModel(ParameterRepo.Get(id)).Select.Skip(1).ToDictionary(e => e.Value, e => e.Text);
        }
    }
}
