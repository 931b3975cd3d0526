using System.Web.Http;

namespace ZenmeBex.Web.Api
{
    /// <summary>
    /// Tells a printing node that the server is back (it then hands in the jobs it kept offline).
    /// </summary>
    public class StatusController : ApiController
    {
        public string Get()
        {
            return "ok";
        }
    }
}
