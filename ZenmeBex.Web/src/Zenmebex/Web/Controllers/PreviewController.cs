/*
 * Serves job previews whose rendering happens in one of three places, chosen per job from its
 * source node. When ClusterNodeHelper.IsNullOrLocalOrSharedSpooler accepts job.Source, the file at
 * the job's spooler path is rendered here by PreviewFactory.Generate. When the source is a
 * NodeType.Server, the same action is called over HTTP on that server and its response is relayed.
 * Otherwise a REST call goes to the printing node at job.Source.Ip. Terminal, Page and
 * NumberOfPages each repeat this dispatch, and failures are logged and become an empty preview, a
 * placeholder JPEG or a page count of 0 rather than an error.
 */
using System;
using System.IO;
using System.Net;
using System.Web;
using System.Web.Helpers;
using System.Web.Mvc;

using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Enums;
using ZenmeBex.Web.Helpers;

namespace ZenmeBex.Web.Controllers
{
    public class PreviewController : BaseController
    {
        public IJobRepository JobRepository { get; set; }

        public PreviewController(IJobRepository jobRepository)
        {
            JobRepository = jobRepository;
        }
        /// <summary>
        /// Maps the bool onto Terminal's integer mode: true gives 1 (flag set, "Index" view) and
        /// false gives 0, so the "Terminal" view, which needs 2, cannot be reached through Index.
        /// </summary>
        public ActionResult Index(long id, int page = 0, bool terminal = true) => Terminal(id, page, terminal ? 1 : 0);

        /// <summary>
        /// The terminal mode drives two things: any value of 1 or more sets Preview.Terminal, and
        /// only 2 selects the "Terminal" view. For example, 2 gives the flag and "Terminal", 1
        /// gives the flag and "Index", and 0 gives neither flag nor "Terminal".
        /// </summary>
        public ActionResult Terminal(long id, int page = 0, int terminal = 1)
        {
            var job = JobRepository.Get(id);

            Preview preview = Preview.Empty;
            if (ClusterNodeHelper.IsNullOrLocalOrSharedSpooler(job.Source))
            {
                try
                {
                    // DataFile is overwritten with the spooler path before generation because the
                    // factory reads the job it is given.
                    job.DataFile = job.SpoolerPath();
                    preview = ZenmeBex.Contracts.Preview.PreviewFactory.Generate(Server.MapPath("~"), job, page);
                }
                catch (Exception e)
                {
                    Log.Warn(e, "Error during generationg of preview.");
                }
                // Set after the try so the flag is applied even when generation failed and preview
                // is still Preview.Empty.
                preview.Terminal = terminal >= 1;
                return View(terminal == 2 ? "Terminal" : "Index", preview);
            }

            // A cluster server renders the whole page itself, so its HTML is relayed and no local
            // view is rendered.
            if (job.Source.Type == NodeType.Server)
                return LoadPreviewFromClusterServer(job, terminal, page);

            return View("Index", LoadPreviewFromPrintingNode(job, terminal >= 1, page));
        }

        /// <summary>
        /// Asks the printing node's "Preview" endpoint for page data, sending the stored DataFile
        /// as-is. On HTTP 200 the deserialized Preview is stamped with the local job id and
        /// terminal flag. Any other status or an exception yields Preview.Empty.
        /// </summary>
        private static Preview LoadPreviewFromPrintingNode(Job job, bool terminal, int page)
        {
            var restClient = new UnsecureRestClient(job.Source.Ip);
            var req = new RestSharp.RestRequest("Preview", RestSharp.Method.GET) { RequestFormat = RestSharp.DataFormat.Json };
            req.AddParameter("id", job.Id);
            req.AddParameter("file", job.DataFile);
            req.AddParameter("page", page);
            try
            {
                var preview = restClient.Execute<Preview>(req);
                if (preview.StatusCode == HttpStatusCode.OK)
                {
                    var data = preview.Data;
                    data.JobId = job.Id;
                    data.Terminal = terminal;
                    return data;
                }
            }
            catch (Exception e)
            {
                Log.Error(e, "Error during requesting preview from printing node ({0}).", job.Source.Ip);
            }
            return Preview.Empty;
        }

        private ActionResult LoadPreviewFromClusterServer(Job job, int terminal, int page)
        {
            try
            {
                // Calls the remote server's Index action for the same job, forwarding the raw
                // terminal integer and the page in the query string.
                var webRequest = (HttpWebRequest)WebRequest.Create($"{job.Source.Ip}/Preview/Index/{job.Id}?terminal={terminal}&page={page}");
                // The 2000 ms limit keeps a slow or unreachable server from holding the request; a
                // timeout throws and lands in the catch below.
                webRequest.Timeout = 2000;
                string html;
                using (var resp = (HttpWebResponse)webRequest.GetResponse())
                    html = new StreamReader(resp.GetResponseStream()).ReadToEnd();
                return Content(html, "text/html");
            }
            catch (Exception e)
            {
                Log.Error(e, "Error during requesting  preview on remove server ({0}).", job.Source.Ip);
                // Falls back to the default view of the current action with an empty model.
                return View(Preview.Empty);
            }
        }

        /// <summary>
        /// Returns one preview page as image/jpeg, using the same three-way dispatch as Terminal.
        /// Every path that produces no image ends in the placeholder ~/Content/preview.jpg.
        /// </summary>
        public ActionResult Page(long id, int page = 0)
        {

            var job = JobRepository.Get(id);
            var preview = Preview.Empty;
            if (ClusterNodeHelper.IsNullOrLocalOrSharedSpooler(job.Source))
            {
                job.DataFile = job.SpoolerPath();
                try
                {
                    preview = ZenmeBex.Contracts.Preview.PreviewFactory.Generate(Server.MapPath("~"), job, page);
                    // Only a preview with a positive JobId and a non-empty stream is sent;
                    // anything else falls through to the placeholder.
                    if (preview.JobId > 0 && preview.Stream.Length > 0)
                        return File(preview.Stream.GetBuffer(), "image/jpeg");
                }
                catch (Exception e)
                {
                    Log.Warn(e, "Error during generationg of preview.");
                }
            }
            else if (job.Source.Type == NodeType.Server) // on cluster server
                return LoadPageFromClusterServer(job, page);

            else // on printing node
            {
                // The terminal flag is irrelevant for an image, so false is passed. The node
                // returns the image as Base64 text, which is decoded to bytes.
                preview = LoadPreviewFromPrintingNode(job, false, page);
                if (preview.IsGenerated())
                    return File(Convert.FromBase64String(preview.Base64), "image/jpeg");
            }

            return File("~/Content/preview.jpg", "image/jpeg");
        }

        /// <summary>
        /// Returns the page count as a JSON number. It is 0 whenever the count cannot be obtained,
        /// so callers cannot tell "no pages" from a failure.
        /// </summary>
        public ActionResult NumberOfPages(long id)
        {
            var numOfPages = 0;

            var job = JobRepository.Get(id);
            if (ClusterNodeHelper.IsNullOrLocalOrSharedSpooler(job.Source))
            {
                try
                {
                    job.DataFile = job.SpoolerPath();
                    // A full preview of page 0 is generated only to read its PageCount.
                    numOfPages = ZenmeBex.Contracts.Preview.PreviewFactory.Generate(Server.MapPath("~"), job, 0).PageCount;
                }
                catch (Exception e)
                {
                    Log.Warn(e, "Error during generationg of preview.");
                }
            }
            else if (job.Source.Type == NodeType.Server) // on cluster server
                numOfPages = LoadNumberOfPagesFromClusterServer(job);
            else // on printing node
                numOfPages = LoadNumberOfPagesFromPrintingNode(job);

            return Json(numOfPages, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Queries the printing node's "NumberOfPages" endpoint with the job id and the stored
        /// file. The body is parsed as an integer; a non-numeric body throws in int.Parse and is
        /// caught, leaving 0.
        /// </summary>
        private int LoadNumberOfPagesFromPrintingNode(Job job)
        {
            var numOfPages = 0;
            var restClient = new UnsecureRestClient(job.Source.Ip);
            var req = new RestSharp.RestRequest("NumberOfPages", RestSharp.Method.GET) { RequestFormat = RestSharp.DataFormat.Json };
            req.AddParameter("id", job.Id);
            req.AddParameter("file", job.DataFile);
            try
            {
                var resp = restClient.Execute(req);
                if (resp.StatusCode == HttpStatusCode.OK && resp.ResponseStatus == RestSharp.ResponseStatus.Completed)
                    numOfPages = int.Parse(resp.Content);
                else
                    Log.Error("Error during requesting number of pages: {0}", resp.ErrorMessage);
            }
            catch (Exception e)
            {
                Log.Error(e, "Error during requesting number of pages ({0}) for job {1}.", job.Source.Ip, job.Id);
            }
            return numOfPages;
        }

        /// <summary>
        /// Calls this controller's own NumberOfPages action on the cluster server. Only the id is
        /// sent because that server resolves the job and file itself. Failures and unparsable
        /// bodies leave 0, the same as for printing nodes.
        /// </summary>
        private int LoadNumberOfPagesFromClusterServer(Job job)
        {
            var numOfPages = 0;
            var restClient = new UnsecureRestClient(job.Source.Ip);
            var req = new RestSharp.RestRequest("Preview/NumberOfPages", RestSharp.Method.GET) { RequestFormat = RestSharp.DataFormat.Json };
            req.AddParameter("id", job.Id);
            try
            {
                var resp = restClient.Execute(req);
                if (resp.StatusCode == HttpStatusCode.OK && resp.ResponseStatus == RestSharp.ResponseStatus.Completed)
                    numOfPages = int.Parse(resp.Content);
                else
                    Log.Error("Error during requesting number of pages: {0}", resp.ErrorMessage);
            }
            catch (Exception e)
            {
                Log.Error(e, "Error during requesting number of pages ({0}) for job {1}.", job.Source.Ip, job.Id);
            }
            return numOfPages;
        }

        private ActionResult LoadPageFromClusterServer(Job job, int page)
        {
            try
            {
                // Calls the remote server's Page action and passes its response body on unchanged,
                // keeping the remote content type, which may be the remote placeholder image.
                var webRequest = (HttpWebRequest)WebRequest.Create($"{job.Source.Ip}/Preview/Page/{job.Id}?page={page}");
                webRequest.Timeout = 2000;
                var resp = webRequest.GetResponse();

                return new FileStreamResult(resp.GetResponseStream(), resp.ContentType);
            }
            catch (Exception e)
            {
                Log.Error(e, "Error during requesting  preview on remove server ({0}).", job.Source.Ip);
                return File("~/Content/preview.jpg", "image/jpeg");
            }
        }
    }
}
