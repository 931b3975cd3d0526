/*
 * Removes old print jobs that belong to this cluster node or have no source. Printed and
 * processing jobs go once they pass the after-print retention, and waiting jobs go after the
 * unprinted retention when that is set. A static lock makes a run that overlaps another one skip,
 * and all changes are saved on one context.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using NLog;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Enums;
using ZenmeBex.Dao;
using ZenmeBex.Web.Helpers;

namespace ZenmeBex.Web.Tasks
{
    public class OldSpoolerFilesRemover
    {
        /// <summary>
        /// Static, so every instance in the process shares the lock and only one cleanup runs at a
        /// time.
        /// </summary>
        private static readonly object Lock = new object();

        private PrintConfig _conf;

        private readonly Logger _log = NLog.LogManager.GetCurrentClassLogger();

        public OldSpoolerFilesRemover()
        {
            // The Print settings are read once here, and each later run uses this reference.
            _conf = StaticHolder.Configuration.Print;
        }

        public void Run()
        {
            // A zero timeout means a run never waits: if another thread holds the lock, this run
            // only writes a trace message.
            if (Monitor.TryEnter(Lock, TimeSpan.Zero))
            {
                try
                {
                    var sw = new Stopwatch();
                    sw.Start();
                    using (var db = new ZenmeBexDbContext())
                    {
                        try
                        {
                            JobRepository jobRepository = new JobRepository(db, false);
                            Dao.CopyRepository copyRepository = new Dao.CopyRepository(db, false);
                            DeletePrintedJobs(jobRepository, copyRepository);
                            // When HoldUnprinted is zero or below, this task leaves waiting jobs
                            // alone.
                            if (_conf.HoldUnprinted > 0)
                            {
                                DeleteWaitingJobs(jobRepository);
                            }
                        }
                        catch (Exception ex)
                        {
                            _log.Warn(ex, "Error while removing old print jobs.");
                        }
                        finally
                        {
                            // Runs even after a logged exception, so copy updates and deletions
                            // made before the failure are still saved.
                            db.SaveChanges();
                        }
                    }

                    sw.Stop();
                    _log.Trace("Remove old jobs from spooler took: {0}ms", sw.ElapsedMilliseconds);
                }
                finally
                {
                    Monitor.Exit(Lock);
                }
            }
            else
            {
                _log.Trace("There is another running task removing old spooler jobs.");
            }
        }

        private void DeleteWaitingJobs(JobRepository jobRepository)
        {
            var sw = new Stopwatch();
            var deletedJobs = 0;

            // The cutoff goes back HoldUnprinted days, or hours when the interval is "h"; at 12:00
            // with a value of 6 and "h", the cutoff is 06:00 the same day.
            DateTime minUnprinted = DateTime.Now.AddDays(-_conf.HoldUnprinted);
            if (_conf.HoldUnprintedInterval == "h")
            {
                minUnprinted = DateTime.Now.AddHours(-_conf.HoldUnprinted);
            }

            sw.Start();
            // Keeps only waiting jobs received before the cutoff whose source is empty or is the
            // current node, so each node cleans only its own jobs and jobs with no source.
            var jobsToDelete = jobRepository.All().Where(e => e.State == JobState.Waiting && e.Received < minUnprinted && (e.Source == null || e.Source.Id == ClusterNodeHelper.CurrentNode.Id));
            var deleteWrapper = new DeleteWrapper(jobRepository);

            // Reads the query in chunks of 100, sorted by time received.
            foreach (var job in EntityFrameworkHelper.QueryInChunksOf(jobsToDelete.OrderBy(e => e.Received), 100))
            {
                deletedJobs++;
                deleteWrapper.Delete(job);
            }
            sw.Stop();

            _log.Trace("Delete unprinted jobs took: {0}ms", sw.ElapsedMilliseconds);
            if (deletedJobs > 0)
            {
                _log.Debug("{0} unprinted jobs were removed.", deletedJobs);
            }
        }

        private void DeletePrintedJobs(JobRepository jobRepository, CopyRepository copyRepository)
        {
            var sw = new Stopwatch();
            var jobsDeleted = 0;
            var jobsOmitted = 0;

            // With HoldAfterPrint at zero or below the cutoff stays at now, so every processing or
            // printed job received earlier qualifies.
            DateTime minPrinted = DateTime.Now;
            // A fixed two-day limit for printed jobs that have no copy still printing.
            DateTime maxPrintedHard = minPrinted.AddDays(-2);

            if (_conf.HoldAfterPrint > 0)
            {
                minPrinted = _conf.HoldAfterPrintInterval == "h" ? minPrinted.AddHours(-_conf.HoldAfterPrint) : minPrinted.AddDays(-_conf.HoldAfterPrint);
            }

            sw.Start();
            var jobsToDelete = jobRepository.All().Where(e => (e.State == JobState.Processing || e.State == JobState.Printed) 
                                                         && e.Received < minPrinted 
                                                         && (e.Source == null 
                                                                || e.Source.Id == ClusterNodeHelper.CurrentNode.Id))
                                                  .OrderBy(e => e.Received);
            var deleteWrapper = new DeleteWrapper(jobRepository);

            foreach (var job in EntityFrameworkHelper.QueryInChunksOf(jobsToDelete, 100))
            {
                var deleteJob = true;
                jobsDeleted++;
                // Processing jobs past the cutoff are deleted without further checks; printed jobs
                // go through the copy checks below.
                if (job.State == JobState.Printed)
                {
                    var copies = copyRepository.GetForJob(job).Where(e => e.State == CopyState.Printing).OrderBy(e => e.Started).ToList();
                    // With no printing copies, a printed job is deleted only if it was received
                    // more than two days ago.
                    deleteJob = copies.Count > 0 || job.Received < maxPrintedHard;
                    // The copies are sorted oldest first and each one resets deleteJob, so the
                    // youngest copy decides: the job is kept whenever any copy is still young.
                    foreach (var copy in copies)
                    {
                        deleteJob = true;
                        // Days counts whole days, so a copy is marked as failed only after 48
                        // hours or more; at 47 hours Days is 1 and the job is kept.
                        if ((DateTime.Now - copy.Started).Days > 1)
                        {
                            copy.State = CopyState.Error;
                            copy.Reason = "No accounting info after day.";
                            copyRepository.Update(copy);
                        }
                        else
                        {
                            deleteJob = false;
                            jobsOmitted++;
                        }
                    }
                }
                if (deleteJob)
                {
                    deleteWrapper.Delete(job);
                }
            }

            sw.Stop();
            _log.Trace("Delete printed jobs took: {0}ms", sw.ElapsedMilliseconds);
            // Logs the number of processed jobs minus the omitted ones.
            if (jobsDeleted - jobsOmitted > 0)
            {
                _log.Debug("{0} printed jobs were removed.", jobsDeleted - jobsOmitted);
            }
        }
    }
}
