/*
 * Deletes a job's spooled data, then its repository record. Jobs with no source, from this node,
 * or with a shared spooler have their file and preview folder removed from disk here; other jobs
 * are removed by a GET request to the source node. The record is deleted only when that removal
 * reports success, so a failed removal leaves the job listed.
 */
#region

using System;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Enums;
using ZenmeBex.Web.Models;

#endregion

namespace ZenmeBex.Web.Helpers
{
    public class DeleteWrapper
    {
        private string _spooler;
        private IJobRepository JobRepo { get; set; }
        private readonly NLog.Logger _log = NLog.LogManager.GetCurrentClassLogger();

        public DeleteWrapper(IJobRepository jobRepo)
        {
            JobRepo = jobRepo;
            // The spooler directory is read once here, and job data files are resolved against it.
            _spooler = StaticHolder.SpoolerDirectory;
        }

        public bool Delete(Job job)
        {
            var result = ClusterNodeHelper.IsNullOrLocalOrSharedSpooler(job.Source)
                ? RemoveLocaly(job)
                : RemoveRemotely(job);

            if (result)
            {
                JobRepo.Delete(job);
            }
            return result;
        }

        private bool RemoveRemotely(Job job)
        {
            var ret = true;
            var client = new UnsecureRestClient(job.Source.Ip) {Timeout = 1000};
            // Server nodes are called on Remote/Delete, other node types on Delete.
            var request = new RestSharp.RestRequest(job.Source.Type == NodeType.Server ? "Remote/Delete" : "Delete", RestSharp.Method.GET);
            request.AddParameter("path", job.DataFile);
            request.AddParameter("id", job.Id);
            request.Timeout = 2000;
            var response = client.Execute<IdResponse>(request);

            // A non-OK status counts as failure, and so does an OK body carrying a non-empty Id.
            // When there is no body, the logged id falls back to the job's own id.
            if (response.StatusCode != System.Net.HttpStatusCode.OK || (response.Data != null && !string.IsNullOrEmpty(response.Data.Id)))
            {
                var id = response.Data != null ? response.Data.Id : job.Id.ToString();
                _log.Error("Error during removing remote file: {0}, {1}.", id, response.ErrorMessage);
                ret = false;
            }

            return ret;
        }

        internal bool RemoveLocaly(Job job)
        {
            var result = true;
            try
            {
                // An empty DataFile only logs a warning; the preview folder is still removed and
                // the result can still be true.
                if (!string.IsNullOrEmpty(job.DataFile))
                {
                    var dataFile = System.IO.Path.Combine(_spooler, job.DataFile);
                    if (System.IO.File.Exists(dataFile))
                    {
                        System.IO.File.Delete(dataFile);
                    }
                }
                else
                {
                    _log.Warn("Trying to remove job {0} with empty datafile", job);
                }

                var previewDirectory = $"{System.IO.Path.GetTempPath()}\\zenmebex\\preview\\{job.Id}\\";
                if (System.IO.Directory.Exists(previewDirectory))
                {
                    System.IO.Directory.Delete(previewDirectory, true);
                }
            }
            catch (System.Exception ex)
            {
                // Any IO error is logged and becomes false, which keeps the job record.
                _log.Warn("Error while removing job {0}: {1}", job, ex.Message);
                result = false;
            }
            return result;
        }
    }
}
