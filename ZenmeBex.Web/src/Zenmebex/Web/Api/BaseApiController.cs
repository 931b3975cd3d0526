/*
 * Gives API controllers the caller's address and a per-client scan session path built from it.
 */
using System.IO;
using System.Net.Http;
using System.ServiceModel.Channels;
using System.Web;
using System.Web.Http;

namespace ZenmeBex.Web.Api
{
    public abstract class BaseApiController : ApiController
    {
        /// <summary>
        /// Tries the ASP.NET context stored on the request, then the WCF remote endpoint property,
        /// then HttpContext.Current. Returns an empty string if none is present.
        /// </summary>
        protected string ClientIp(HttpRequestMessage request = null)
        {
            var ip = string.Empty;
            request = request ?? Request;
            if (request.Properties.ContainsKey("MS_HttpContext")) {
                ip = ((HttpContextWrapper)request.Properties["MS_HttpContext"]).Request.UserHostAddress;
            } else if (request.Properties.ContainsKey(RemoteEndpointMessageProperty.Name)) {
                ip = ((System.ServiceModel.Channels.RemoteEndpointMessageProperty)request.Properties[RemoteEndpointMessageProperty.Name]).Address;
            } else if (HttpContext.Current != null) {
                ip = HttpContext.Current.Request.UserHostAddress;
            }
            return ip;
        }

        protected string ScanPath()
        {
            // The file name is the hash of the client IP, so requests from one address map to the
            // same .scan file under the temp folder.
            return string.Format("{0}/zenmebex/sessions/{1}.scan", Path.GetTempPath(), ClientIp().GetHashCode());
        }
    }
}
