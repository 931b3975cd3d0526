/*
 * Polls a Fiery device's accounting log and settles queued print copies against it. Check loads
 * the raw log through FieryLoader, parses it with FieryParser, and passes the parsed copies to
 * AccountJobs; a log that fails to parse is written to a temp file for inspection. AccountJobs
 * matches each log entry to a copy in the inherited PrintedQueue, takes that copy out of the queue
 * under _queueLock, and marks the stored copy printed through AccountCopy. After a pass over a
 * non-empty log, the highest log id plus one is saved as the device's SerialNumber and handed to
 * the loader as the last id.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NLog;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Dao;
using ZenmeBex.Ipp;

namespace ZenmeBex.Web.Helpers
{
    public class FieryChecker: JobCompletedChecker
    {
        private string Ip { get; set; }
        private readonly Logger _log = LogManager.GetCurrentClassLogger();
        private FieryLoader _fiery;


        public FieryChecker(Device device): base(device)
        {
            Ip = device.Ip;
            _fiery = new FieryLoader(Device);
        }

        /// <summary>
        /// Exceptions from loading, parsing or the database are caught and logged here, so they do
        /// not reach the caller.
        /// </summary>
        protected override void Check()
        {
            try
            {
                var jlogRaw = _fiery.LoadAccounting();

                var parser = new FieryParser(jlogRaw);
                if (parser.Parse())
                {
                    // The raw log is also kept when accounting reports failure, not only when
                    // parsing fails.
                    if (!AccountJobs(parser.Result))
                    {
                        SaveLog(jlogRaw);
                    }
                }
                else
                {
                    _log.Warn("Error during processing Fiery log!");
                    SaveLog(jlogRaw);
                }
            }
            catch (Exception ex)
            {
                _log.Error(ex, "Error while accounting on device {0} ({1})", Device.Name, Device.Id);
            }
        }

        /// <summary>
        /// The file name has the form yyyyMMddHHmmss-&lt;ip&gt;.json in local time; the
        /// zenmebex\fiery folder under the temp path must already exist, because WriteAllText does
        /// not create directories.
        /// </summary>
        private void SaveLog(string raw)
        {
            var filename = $"{DateTime.Now:yyyyMMddHHmmss}-{Ip}.json";
            File.WriteAllText(Path.Combine(Path.GetTempPath(), "zenmebex", "fiery", filename), raw);
            _log.Debug("Saving Fiery log: {0}", filename);
        }

        private bool AccountJobs(ICollection<Copy> result)
        {
            var allSucceded = true;
            // An empty log skips the database entirely, returns true and leaves the last-id cursor
            // unchanged.
            if (result.Count > 0)
            {
                _log.Debug("Found {0} jobs in fiery log.", result.Count);
                using (var dbCtx = new ZenmeBexDbContext())
                {
                    var currentRepo = new CopyRepository(dbCtx, true);
                    // processing all jobs in the log
                    foreach (var log in result)
                    {
                        // The log entry's Name is the job id on the device; AccountCopy copies it
                        // onto the stored copy.
                        var jobId = log.Name;
                        // search fiery job in queue
                        Copy printedJob;
                        // PrintedQueue is shared base-class state, so the lookup and the removal
                        // run together under the lock and no other code holding the same lock sees
                        // the copy between them.
                        lock (_queueLock)
                        {
                        // A copy matches when its user has a Login credential equal to the log's
                        // JobOwner and its job title equals the log Title; if several match, only
                        // the first is taken.
                        printedJob = PrintedQueue.FirstOrDefault(e => e.User.Credentials.Any(f => f.Type == CredentialType.Login && f.Value == log.JobOwner) && e.Job.Title == log.Title);
                        if (printedJob != null && PrintedQueue.Remove(printedJob)) // remove from queue
                        {
                            _log.Trace("Removing copy {0} ({1}) from accounting queue.", printedJob.Job.Title, printedJob.Id);
                        }
                        }
                        //if in queue (printet job)
                        if (printedJob != null)
                        {
                            // The copy is re-read through the repository so that its stored State,
                            // not the queued instance, decides whether it is accounted.
                            var dbState = currentRepo.All().FirstOrDefault(e => e.Id == printedJob.Id);
                            if (dbState != null)
                            {
                                // Only copies still in Printing are accounted, and AccountCopy
                                // moves them to Printed, so a log entry seen a second time only
                                // produces the warning.
                                if (dbState.State == Contracts.Enums.CopyState.Printing) // copy is not already accounted
                                {
                                    AccountCopy(log, dbState, currentRepo);
                                }
                                else
                                {
                                    _log.Warn("Copy with device id {0}, finished at {1} seems as accounted.", jobId, log.Finished);
                                }
                            }
                            // A matched copy that the database no longer holds is dropped without
                            // a warning; continue skips the not-in-queue message below.
                            continue;
                        }
                        _log.Warn("Skip accounting of job {0} by {1} ({2}). Not present in queue.", log.Title, log.JobOwner, log.Id);
                    }
                    if (allSucceded)
                    {
                        // The cursor is the highest log id plus one: log ids 40, 41 and 45 store
                        // "46".
                        var maxId = result.Max(e => e.Id) + 1;
                        var deviceRepository = new DeviceRepository(dbCtx);
                        var device = deviceRepository.Get(Device.Id, true);
                        device.SerialNumber = maxId.ToString();
                        deviceRepository.Update(device);
                        // The cursor is written to the database, passed to the loader and mirrored
                        // on the in-memory Device, so all three hold the same value.
                        _fiery.SetLastId(device.SerialNumber);
                        Device.SerialNumber = device.SerialNumber;
                    }
                }
            }
            return allSucceded;
        }

        /// <summary>
        /// Moves device-side results from the parsed log entry onto the tracked database copy and
        /// saves it through the given repository.
        /// </summary>
        private void AccountCopy(Copy log, Copy dbState, Contracts.ICopyRepository currentRepo)
        {
            _log.Debug("Received accounting information for copy {0} ({1}, device id: {2}).", dbState.Job.Title, dbState.Id, dbState.Name);
            dbState.Name = log.Name;
            dbState.Accountings = log.Accountings;
            foreach (var accounting in dbState.Accountings)
            {
                // Each accounting is pointed back at the tracked copy so that it belongs to that
                // copy when it is updated.
                accounting.Copy = dbState;
            }
            // Prices are applied only when the device has a price list; otherwise the accountings
            // are saved unpriced.
            if (Device.PriceList != null)
            {
                foreach (var accounting in dbState.Accountings)
                    accounting.ApplyPricelist(this.Device.PriceList);
            }
            dbState.Finished = log.Finished;
            dbState.State = Contracts.Enums.CopyState.Printed;
            // The job moves to Printed only from CopyPrintPending; any other job state is left
            // unchanged.
            if (dbState.Job.State == JobState.CopyPrintPending)
                dbState.Job.State = JobState.Printed;

            currentRepo.Update(dbState);
        }

        protected override int TimeoutInterval()
        {
            return 60000; // 1 min
        }
    }
}
