/*
 * Serves /Preview: renders one page of a spooled job with PreviewFactory.Generate and returns the
 * Preview object as JSON. The file query parameter must resolve inside the Spooler folder,
 * otherwise the reply is an empty 404. Before serializing, the page data is copied into Base64 and
 * the stream is closed and cleared.
 */
using Newtonsoft.Json;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Preview;
using System;
using System.IO;
using System.Net;
using System.Text;

namespace ZenmeBex.PrintingNode.WebServer
{
    class PreviewHttpRequestHandler : IHttpRequestHandler
    {
        public void Handle(HttpListenerContext context)
        {
            var response = context.Response;
            response.StatusCode = (int)HttpStatusCode.OK;
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Spooler");
            // id and page are required integers; a missing or non-numeric value throws before any
            // response is written.
            int id = int.Parse(context.Request.QueryString["id"]);
            string filename = context.Request.QueryString["file"];
            int page = int.Parse(context.Request.QueryString["page"]);
            // A null file parameter makes Path.Combine throw here.
            string dataFile = Path.Combine(path, filename);
            if (!IsInside(path, dataFile))
            {
                response.StatusCode = (int)HttpStatusCode.NotFound;
                response.Close();
                return;
            }

            // Only the extension matters: "scan.pdf" gives ".pdf", which PdlHelper.ParseExtension
            // maps to the job's page description language.
            FileInfo fileInfo = new FileInfo(filename);
            var request = new Job
            {
                Id = id,
                DataFile = dataFile,
                Pdl = PdlHelper.ParseExtension(fileInfo.Extension)
            };
            Preview preview = PreviewFactory.Generate(path, request, page);
            // Base64 is filled before the stream is closed and set to null. The page data
            // therefore travels as text, and the Stream property serializes as null.
            preview.Base64 = preview.ToBase64();
            preview.Stream?.Close();
            preview.Stream = null;

            string responseString = JsonConvert.SerializeObject(preview);
            byte[] buffer = Encoding.Default.GetBytes(responseString);
            response.ContentType = "application/json";
            response.OutputStream.Write(buffer, 0, buffer.Length);
            response.Close();
        }

        public string GetName()
        {
            return "/Preview";
        }

        private static bool IsInside(string baseDir, string path)
        {
            string root = Path.GetFullPath(baseDir).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }
    }
}
