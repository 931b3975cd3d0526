/*
 * Serves /ShowLog: returns today's log file from the logs folder as plain text. If no file exists
 * for today, it replies with an empty 404.
 */
using System;
using System.Dynamic;
using System.IO;
using System.Net;
using System.Text;
using NLog;
using ZenmeBex.Contracts.Preview;
using ZenmeBex.Contracts.Entities;
using Newtonsoft.Json;

namespace ZenmeBex.PrintingNode.WebServer
{
    class LogHttpRequestHandler : IHttpRequestHandler
    {
        public static string MessageOk = "ok";

        public LogHttpRequestHandler()
        {
        }

        public void Handle(HttpListenerContext context)
        {
            var response = context.Response;

            // The name is built from the local date as year, two-digit month and two-digit day, so
            // only the current day's file is ever found.
            string logFilename = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "logs", string.Format("odNode.{0:yyyy}-{0:MM}-{0:dd}.log", DateTime.Now));
            if (File.Exists(logFilename))
            {
                response.StatusCode = 200;
                response.ContentType = "text/plain";
                // The whole file is read into memory and re-encoded with Encoding.Default before
                // it is written. The variable holds plain log text, not JSON.
                var json = File.ReadAllText(logFilename);
                byte[] responseBuffer = Encoding.Default.GetBytes(json);
                response.OutputStream.Write(responseBuffer, 0, responseBuffer.Length);
            }
            else
            {
                response.StatusCode = 404;
            }
            // A single Close ends both the 200 and the 404 paths.
            response.Close();
        }

        public string GetName()
        {
            return "/ShowLog";
        }
    }
}
