/*
 * Polls the printer over IPP for each copy in the printed queue and records its final state. Each
 * cycle, Check snapshots the queue under the shared lock and asks the device for each copy's
 * job-state. Once a copy is no longer printing, it saves the finish time and state. For Lexmark
 * devices with accounting on, it also analyses the spooled data to estimate pages and applies the
 * device's price list. Copies that were recorded, or that failed with an exception, are then
 * removed from the queue under the lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NLog;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Enums;
using ZenmeBex.Dao;
using ZenmeBex.Ipp;

namespace ZenmeBex.Web.Helpers {
    public class IppChecker : JobCompletedChecker {
        private readonly Logger _log = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Set to a repository on a fresh context at the start of each Check cycle, and the
        /// per-copy Check depends on that.
        /// </summary>
        public ICopyRepository IppCopyRepository { get; set; }

        public IppChecker(Device device) : base(device) {
        }

        protected override void Check() {
            List<Copy> toRemove = new List<Copy>();
            List<Copy> copies;
            // Working on a copy lets Prepare and Account change the queue from other threads while
            // the slow IPP queries run without the lock.
            lock (_queueLock) {
                copies = new List<Copy>(PrintedQueue);
            }
            using (var ctx = new ZenmeBexDbContext()) {
                IppCopyRepository = new CopyRepository(ctx, true);
                
                foreach (var copy in copies) {
                    if (Check(copy)) {
                        toRemove.Add(copy);
                    }
                }
            }

            lock (_queueLock) {
                if (toRemove.Count > 0) {
                    _log.Debug("Removing {0} from {1} jobs from checker.", toRemove.Count, PrintedQueue.Count);
                }
                foreach (Copy removal in toRemove) {
                    PrintedQueue.Remove(removal);
                }
            }
        }

        /// <summary>
        /// Fifteen seconds between cycles; the base loop also uses this to time its periodic
        /// warning.
        /// </summary>
        protected override int TimeoutInterval() {
            return 15000;
        }

        private bool Check(Copy copy) {
            try {
                IppData data = IppHelper.JobInfo(copy, 5);
                if (data != null) {
                    _log.Trace(data);
                    IppHeader header = data.Headers.FirstOrDefault(e => e.Name == "job-state");
                    // A reply without a job-state header is treated as printed.
                    CopyState jobState = CopyState.Printed;
                    if (header != null) {
                        jobState = CopyStateHelper.ParseIpp(header.Values[0]);
                    }
                    _log.Trace("Job state: {0}", jobState);
                    // Any state other than Printing ends tracking for the copy.
                    if (jobState != CopyState.Printing) {
                        var update = IppCopyRepository.Get(copy.Id);
                        update.Finished = DateTime.Now;
                        update.State = jobState;

                        if (jobState == CopyState.Printed && Device.Vendor == Vendors.Lexmark && Device.UseAccounting) {
                            var tmp = update.Job.DataFile;
                            ZenmeBex.Analyzer.JobAnalyzer jAnalyzer;
                            if (StaticHolder.Configuration.Print.UsePreviewAnalyzer) {
                                jAnalyzer = new JobAnalyzerFromPreview(StaticHolder.HomeDirectory);
                            }
                            else {
                                jAnalyzer = new ZenmeBex.Analyzer.JobAnalyzer();
                            }
                            
                            // The analyser reads Job.DataFile, so it is pointed at the full
                            // spooler path for the call and restored afterwards, keeping the
                            // stored value unchanged when the copy is saved.
                            update.Job.DataFile = update.Job.SpoolerPath();
                            var accounting = jAnalyzer.Analyze(update.Job);
                            update.Job.DataFile = tmp;
                            
                            if (accounting != null) {
                                _log.Info("Analyzing job for accounting. Found: {0} ({1}, {2}) pages.", accounting.Sheets, accounting.BlackwhiteImpression, accounting.StandardColourImpression);
                                accounting.Copy = update;
                                update.Accountings = new List<Accounting> {accounting};

                                if (Device.PriceList != null) {
                                    accounting.ApplyPricelist(Device.PriceList);
                                }
                            }
                            else {
                                _log.Warn("Analysis of job wasn't successful. Cannot estimate number of printed pages.");
                            }
                        }
                        IppCopyRepository.Update(update);
                        // True makes the caller drop the copy from the printed queue, while false
                        // keeps it queued for the next cycle.
                        return true;
                    }
                }
                else {
                    _log.Warn("Info about copy (id:{0}, deviceId:{1}) couldn't be readed.. continue", copy.Id, copy.Name);
                }
                return false;
            }
            catch (Exception ex) {
                // A failure also ends tracking, with the copy and its job marked as errors; if
                // this lookup or update throws, the exception leaves the whole cycle.
                _log.Error(ex, "Error while accounting copy (id:{0}, deviceId:{1}).", copy.Id, copy.Name);
                var update = IppCopyRepository.Get(copy.Id);
                update.Finished = DateTime.Now;
                update.State = CopyState.Error;
                update.Reason = ex.Message;
                update.Job.State = JobState.Error;
                IppCopyRepository.Update(update);
                return true;
            }
        }
    }
}
