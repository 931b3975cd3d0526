/*
 * Keeps Web API's normal content negotiation, except that paths under /api/hp always get XML.
 */
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Net.Http.Headers;

namespace ZenmeBex.Web
{
    public class PreferXmlNegotiator : DefaultContentNegotiator
    {
        public override ContentNegotiationResult Negotiate(System.Type type, HttpRequestMessage request, System.Collections.Generic.IEnumerable<MediaTypeFormatter> formatters)
        {
            ContentNegotiationResult contentNegotiationResult = base.Negotiate(type, request, formatters);
            // The prefix check ignores case, so /API/HP/status with Accept: application/json still
            // gets application/xml from the shared formatter.
            if (request.RequestUri.LocalPath.ToLower().StartsWith("/api/hp"))
            {
                contentNegotiationResult = new ContentNegotiationResult(_formater, _header);
            }
            return contentNegotiationResult;
        }
        private MediaTypeFormatter _formater = new MyXmlMediaTypeFormatter();
        private MediaTypeHeaderValue _header = new MediaTypeHeaderValue("application/xml");
    }
}
