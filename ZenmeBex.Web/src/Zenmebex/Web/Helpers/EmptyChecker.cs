/*
 * Completes print copies without any device feedback. Account marks the copy and its job as
 * printed. When the device uses accounting and its vendor allows offline accounting, Account also
 * estimates the pages: jobs from server nodes are analysed from the local spool file, and jobs
 * from other nodes get their figures over REST from the source node. Start, Prepare, Remove and
 * Finish do nothing, and Running is set true in the constructor and not changed here.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using ZenmeBex.Analyzer;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Enums;
using ZenmeBex.Dao;
using ZenmeBex.Web.Models;

#endregion

namespace ZenmeBex.Web.Helpers
{
    public class EmptyChecker : IJobCompletedChecker
    {
        public Device Device { get; set; }

        private static readonly NLog.Logger Log = NLog.LogManager.GetCurrentClassLogger();


        public EmptyChecker(Device device)
        {
            Running = true;

            using (var ctx = new ZenmeBexDbContext())
            {
                var deviceRepository = new DeviceRepository(ctx);
                // The device is reloaded with its PriceList by id; First throws when no such
                // device exists.
                Device = deviceRepository.All(includes: e => e.PriceList).First(e => e.Id == device.Id);
            }
        }
        
        public void Start()
        {
        }

        public void Prepare(Copy copy)
        {
        }

        public void Account(Copy copy)
        {
            copy.State = CopyState.Printed;
            copy.Job.State = JobState.Printed;

            if (Device.UseAccounting && VendorsHelper.AllowOfflineAccounting(Device.Vendor))
            {
                Accounting accounting = null;
                if (copy.Job.Source.Type == NodeType.Server)
                {
                    var dataFile = copy.Job.DataFile;
                    JobAnalyzer ja = StaticHolder.Configuration.Print.UsePreviewAnalyzer
                        ? new JobAnalyzerFromPreview(StaticHolder.HomeDirectory)
                        : new JobAnalyzer();

                    // The analyzer reads DataFile, so DataFile is pointed at the spooler path for
                    // the call and restored afterwards, leaving the stored value unchanged.
                    copy.Job.DataFile = copy.Job.SpoolerPath();
                    accounting = ja.Analyze(copy.Job);
                    copy.Job.DataFile = dataFile;
                }
                else
                {
                    accounting = LoadAccountingFromOpn(copy.Job);
                }
                
                if (accounting != null)
                {
                    Log.Info($"Analyzing job for accounting. Found: {accounting.Sheets} ({accounting.BlackwhiteImpression}, {accounting.StandardColourImpression}) pages.");

                    accounting.Copy = copy;
                    // The estimate becomes the copy's only accounting entry; prices are applied
                    // only when the device has a price list.
                    copy.Accountings = new List<Accounting> { accounting };

                    if (Device.PriceList != null)
                    {
                        accounting.ApplyPricelist(Device.PriceList);
                    }
                }
                else
                {
                    Log.Warn("Analysis of job wasn't successful. Cannot estimate number of printed pages.");
                }
            }
            // Finished is set on every call, including when accounting is off or the analysis
            // failed.
            copy.Finished = System.DateTime.Now;
        }

        /// <summary>
        /// Returns null on a non-OK response or any exception, which Account then logs as a failed
        /// analysis.
        /// </summary>
        private Accounting LoadAccountingFromOpn(Job job)
        {
            Accounting accounting = null;
            var client = new UnsecureRestClient(job.Source.Ip);
            var request = new RestSharp.RestRequest("Accounting", RestSharp.Method.GET) { RequestFormat = RestSharp.DataFormat.Json };
            request.AddParameter("id", job.Id);
            request.AddParameter("file", job.DataFile);

            try
            {
                var response = client.Execute<Accounting>(request);

                if (response.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    accounting = response.Data;
                }
                else
                {
                    Log.Warn("Response from OPN accounting: {0}: {1} ({2}).", response.StatusCode, response.StatusDescription, response.Content);
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Error during requesting accounting data from printing node ({0}, {1}).", job.Source.Ip, job.DataFile);
            }
            return accounting;
        }

        public void Remove(Copy copy)
        {
        }

        public void Finish()
        {
        }

        public bool Running { get; set; }
    }
}
