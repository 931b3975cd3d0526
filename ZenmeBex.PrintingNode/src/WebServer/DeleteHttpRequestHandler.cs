/*
 * Serves /Delete: reads the job id and spool file name from the query string and replies 200 if
 * JobDataHelper.Delete succeeds, otherwise 404, in both cases with an empty body.
 */
using System.Net;
using ZenmeBex.PrintingNode.Helpers;

namespace ZenmeBex.PrintingNode.WebServer
{
    class DeleteHttpRequestHandler : IHttpRequestHandler
    {
        public void Handle(HttpListenerContext context)
        {
            var response = context.Response;
            string filename = context.Request.QueryString["path"];
            // A missing or non-numeric id throws here, before any deletion is tried.
            long id = long.Parse(context.Request.QueryString["id"]);

            response.StatusCode = JobDataHelper.Delete(id, filename) ? 200 : 404;
            response.Close();
        }

        public string GetName()
        {
            return "/Delete";
        }
    }
}
