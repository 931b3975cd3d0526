/*
 * Health check at /api/Status that always replies 200 with the text held in MessageOk.
 */
using System.Net;
using System.Text;

namespace ZenmeBex.PrintingNode.WebServer
{
    class StatusHttpRequestHandler : IHttpRequestHandler
    {
        /// <summary>
        /// Public, static and writable, so the reply text can be changed at run time for all
        /// instances.
        /// </summary>
        public static string MessageOk = "ok";

        public void Handle(HttpListenerContext context)
        {
            var response = context.Response;
            response.StatusCode = (int)HttpStatusCode.OK;
            byte[] buffer = Encoding.Default.GetBytes(MessageOk);
            response.OutputStream.Write(buffer, 0, buffer.Length);
            response.Close();
        }

        public string GetName()
        {
            return "/api/Status";
        }
    }

}
