/*
 * Fallback handler that replies 404 with a short text body and writes the raw requested URL to the
 * console.
 */
using System;
using System.Net;
using System.Text;

namespace ZenmeBex.PrintingNode.WebServer
{
    public class InvalidHttpRequestHandler : IHttpRequestHandler
    {
        /// <summary>
        /// Route name, exposed as a constant so other code can refer to this handler without an
        /// instance.
        /// </summary>
        public const string Name = "/InvalidWebRequestHandler";

        public void Handle(HttpListenerContext context)
        {
            var response = context.Response;
            response.StatusCode = (int)HttpStatusCode.NotFound;
            byte[] buffer = Encoding.Default.GetBytes("Could not find resource.");
            response.OutputStream.Write(buffer, 0, buffer.Length);
            response.Close();
            // Written after Close, so the client already has its reply when the console line
            // appears.
            Console.WriteLine("Invalid request from client. Request string: {0}", context.Request.RawUrl);
        }

        public string GetName()
        {
            return Name;
        }
    }

}
