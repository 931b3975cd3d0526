/*
 * Answers the /Accounting path: the file named in the query is looked up in the Spooler folder
 * under the application directory, analysed as a job, and returned as JSON.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using ZenmeBex.Analyzer;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.PrintingNode.WebServer
{
    /// <summary>
    /// The pages of a spooled job for the server's accounting (its EmptyChecker asks for the jobs
    /// a printing node holds): the job file analysed as the server analyses its own (003), or 404
    /// when it can't be.
    /// </summary>
    class AccountingHttpRequestHandler : IHttpRequestHandler
    {
        public void Handle(HttpListenerContext context)
        {
            var response = context.Response;
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Spooler");
            string filename = context.Request.QueryString["file"] ?? "wtf";
            string dataFile = Path.Combine(path, filename);
            Accounting accounting = null;
            // Names that resolve outside Spooler, such as ..\x.prn, are never analysed, so
            // accounting stays null and the reply is 404.
            if (IsInside(path, dataFile))
            {
                // The id query value must parse as a long, or long.Parse throws; the PDL comes
                // from the file extension.
                accounting = new JobAnalyzer().Analyze(new Job
                {
                    Id = long.Parse(context.Request.QueryString["id"]),
                    DataFile = dataFile,
                    Pdl = PdlHelper.ParseExtension(new FileInfo(filename).Extension)
                });
            }

            if (accounting != null)
            {
                // Copy is nulled before serialising, so the reply carries no copy data.
                accounting.Copy = null;
                byte[] buffer = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(accounting));
                response.StatusCode = (int)HttpStatusCode.OK;
                response.ContentType = "application/json";
                response.OutputStream.Write(buffer, 0, buffer.Length);
            }
            else
            {
                response.StatusCode = (int)HttpStatusCode.NotFound;
            }
            response.Close();
        }

        public string GetName()
        {
            return "/Accounting";
        }

        private static bool IsInside(string baseDir, string path)
        {
            // The appended separator keeps a sibling such as Spooler2 from counting as inside
            // Spooler; case is ignored.
            string root = Path.GetFullPath(baseDir).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }
    }
}
