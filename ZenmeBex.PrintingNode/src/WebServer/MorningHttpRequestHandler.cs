/*
 * Greeting endpoint at /Morning. It always replies 200 with "Good morning" and the name query
 * parameter, or "stranger" when that parameter is absent.
 */
using System.Net;
using System.Text;

namespace ZenmeBex.PrintingNode.WebServer
{
    public class MorningHttpRequestHandler : IHttpRequestHandler
    {
        public void Handle(HttpListenerContext context)
        {
            var response = context.Response;
            response.StatusCode = (int)HttpStatusCode.OK;
            string name = context.Request.QueryString["name"];
            string responseString = string.Format("Good morning {0}!", name ?? "stranger");
            // No Content-Type is set, and the text is encoded with Encoding.Default, so the client
            // sees the bytes of that encoding.
            byte[] buffer = Encoding.Default.GetBytes(responseString);
            response.OutputStream.Write(buffer, 0, buffer.Length);
            response.Close();
        }

        public string GetName()
        {
            return "/Morning";
        }
    }
}
