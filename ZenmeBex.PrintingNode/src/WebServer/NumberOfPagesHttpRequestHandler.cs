/*
 * Serves /NumberOfPages: builds a Job for a spooled file, has PreviewFactory.Generate render page
 * 0, and returns only the resulting page count. The file name comes from the file query parameter
 * and must resolve inside the Spooler folder, otherwise the reply is an empty 404.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Preview;

namespace ZenmeBex.PrintingNode.WebServer
{
    class NumberOfPagesHttpRequestHandler : IHttpRequestHandler
    {
        public void Handle(HttpListenerContext context)
        {
            var response = context.Response;
            response.StatusCode = (int)HttpStatusCode.OK;
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Spooler");
            // Both id and file are required. A missing or non-numeric id throws here, and a null
            // file makes Path.Combine throw before the containment check.
            int id = int.Parse(context.Request.QueryString["id"]);
            string filename = context.Request.QueryString["file"];
            string dataFile = Path.Combine(path, filename);
            if (!IsInside(path, dataFile))
            {
                response.StatusCode = (int)HttpStatusCode.NotFound;
                response.Close();
                return;
            }

            // Only the extension of this FileInfo is used, so it does not matter where the bare
            // name would resolve. For example, "job.pdf" gives ".pdf" for
            // PdlHelper.ParseExtension.
            FileInfo fileInfo = new FileInfo(filename);
            Job request = new Job
            {
                Id = id,
                DataFile = dataFile,
                Pdl = PdlHelper.ParseExtension(fileInfo.Extension)
            };
            // Page 0 is requested only to obtain PageCount from the generated preview.
            int pageCount = PreviewFactory.Generate(path, request, 0).PageCount;

            string responseString = pageCount.ToString();
            byte[] buffer = Encoding.Default.GetBytes(responseString);
            // The body is a bare number such as "3", which is also valid JSON, so it fits the
            // declared content type.
            response.ContentType = "application/json";
            response.OutputStream.Write(buffer, 0, buffer.Length);
            response.Close();
        }

        public string GetName()
        {
            return "/NumberOfPages";
        }

        private static bool IsInside(string baseDir, string path)
        {
            string root = Path.GetFullPath(baseDir).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }
    }
}
