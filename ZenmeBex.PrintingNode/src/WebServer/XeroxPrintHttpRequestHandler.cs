/*
 * Serves /XeroxPrint: reads a form-encoded body describing a device with unprefixed keys, passes
 * that device to the DoOnPrint subscribers, and replies 200 "ok". This handler does not deliver
 * any print data itself.
 */
using System.IO;
using System.Net;
using System.Text;
using System.Web;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.PrintingNode.WebServer
{
    class XeroxPrintHttpRequestHandler : IHttpRequestHandler
    {
        public event HandlerHelper.OnPrint DoOnPrint;

        public void Handle(HttpListenerContext context)
        {
            var response = context.Response;

            string requestString;
            using (var reader = new StreamReader(context.Request.InputStream, context.Request.ContentEncoding))
            {
                requestString = reader.ReadToEnd();
            }

            var json = HttpUtility.ParseQueryString(requestString);
            // With an empty prefix the keys are plain "Ip", "PreferSsl", "Name" and so on. A
            // missing or invalid PreferSsl makes ReadDevice throw before any reply is written.
            Device device = HandlerHelper.ReadDevice(json, string.Empty);
            
            // With no subscriber, nothing records the device, but the client still receives "ok".
            DoOnPrint?.Invoke(device);

            response.StatusCode = 200;
            byte[] buffer = Encoding.Default.GetBytes("ok");
            response.OutputStream.Write(buffer, 0, buffer.Length);
            response.Close();
        }

        public string GetName()
        {
            return "/XeroxPrint";
        }
    }
}
