/*
 * Serves /File by streaming a spooled job file as an octet stream. The name from the file query
 * parameter is resolved under the Spooler folder beside the executable and checked with IsInside.
 * A name that resolves outside that folder, or a file that does not exist, gets an empty 404.
 */
using NLog;
using System;
using System.IO;
using System.Net;

namespace ZenmeBex.PrintingNode.WebServer
{
    class FileHttpRequestHandler : IHttpRequestHandler
    {
        private NLog.Logger _log = LogManager.GetCurrentClassLogger();

        public void Handle(HttpListenerContext context)
        {
            var response = context.Response;
            string id = context.Request.QueryString["file"];
            string spooler = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Spooler");
            // A null file parameter becomes a fixed placeholder so Path.Combine does not throw;
            // the existence check then decides.
            string filename = Path.Combine(spooler, id ?? "wtf");

            if (IsInside(spooler, filename) && File.Exists(filename))
            {
                _log.Debug("Requesting file {0} for print", id);
                response.StatusCode = 200;
                response.ContentType = "application/octet-stream";
                using (var fileStream = File.OpenRead(filename))
                {
                    // The length is set before copying, so the response goes out with a known
                    // Content-Length.
                    response.ContentLength64 = fileStream.Length;
                    fileStream.CopyTo(response.OutputStream);
                    response.Close();
                }
            }
            else
            {
                _log.Error("Requested file {0} doesn't exist!", filename);
                response.StatusCode = 404;
                response.Close();
            }
        }

        public string GetName()
        {
            return "/File";
        }

        /// <summary>
        /// Both paths are made absolute, and the root ends in one separator, so only entries below
        /// Spooler match. The comparison ignores case.
        /// </summary>
        private static bool IsInside(string baseDir, string path)
        {
            string root = Path.GetFullPath(baseDir).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }
    }
}
