/*
 * Reconciles a device's JBA accounting log with the copies stored in the database. Check loads and
 * parses the log, AccountJobs handles each parsed Copy, and then the log on the device is purged.
 * A raw copy goes to the temp folder when parsing fails or an entry could not be accounted.
 * Entries are matched by the id after the last ':' in their name. Stored Printing copies receive
 * the log's accountings, entries without a stored copy become a new job and copy, and print
 * entries are also removed from PrintedQueue under _queueLock.
 */
using Castle.Core.Internal;
using NLog;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Enums;
using ZenmeBex.Dao;
using ZenmeBex.Ipp;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ZenmeBex.Web.Helpers
{
    public class AccountingChecker : JobCompletedChecker
    {
        private string Ip { get; set; }
        private readonly Logger _log = LogManager.GetCurrentClassLogger();

        private readonly JbaHelper _jba;

        public AccountingChecker(Device device) : base(device)
        {
            this.Ip = device.Ip;
            this._jba = new JbaHelper(this.Device);
        }

        /// <summary>
        /// Purge runs on both the success path and the parse-failure path, so the temp file is the
        /// only remaining copy of a bad log. Any exception, including one from loading or saving,
        /// is logged and swallowed. Purge is then skipped and the device log stays for the next
        /// pass.
        /// </summary>
        protected override void Check()
        {
            try
            {
                var rawLog = _jba.LoadAccounting();
                var jbaParser = new JbaParser(rawLog);
                if (jbaParser.Parse())
                {
                    var success = this.AccountJobs(jbaParser.Result);
                    if (!success)
                    {
                        this.SaveJbaLog(rawLog);
                    }
                    this._jba.Purge();
                }
                else
                {
                    this._log.Warn("Error during processing JBA log!");
                    this.SaveJbaLog(rawLog);
                    this._jba.Purge();
                }
            }
            catch (Exception e)
            {
                this._log.Error(e, "Error while accounting on device {0} ({1}).", this.Device.Name, this.Device.Id);
            }
        }

        private void SaveJbaLog(string raw)
        {
            // The name is a timestamp followed by the device IP (yyyyMMddHHmmss-ip.jba), which
            // keeps logs from different devices and times apart.
            string filename = string.Format("{0:yyyyMMddHHmmss}-{1}.jba", DateTime.Now, this.Ip);
            File.WriteAllText(Path.Combine(Path.GetTempPath(), "zenmebex", "jba", filename), raw);
            this._log.Debug("Saving JBA log: {0}", filename);
        }

        protected override int TimeoutInterval()
        {
            return 300000; 
        }

        /// <summary>
        /// Returns false when an entry has no stored copy and either lacks accounting info or has
        /// an owner that cannot be resolved. An empty result returns true. A name without ':' gives
        /// LastIndexOf -1, so the whole name becomes the id; "host:job:42" gives "42".
        /// </summary>
        private bool AccountJobs(ICollection<Copy> result)
        {
            var success = true;
            if (result.Count > 0)
            {
                this._log.Debug("Found {0} jobs in JBA log.", result.Count);
                foreach (var job in result)
                {
                    // This is the JobBindingId from Ipp, it's only a simpler name
                    string deviceId = job.Name.Substring(job.Name.LastIndexOf(':') + 1);

                    if (job.Type == JobType.Print)
                    {
                        lock (_queueLock)
                        {
                        var candidate = PrintedQueue.FirstOrDefault(e => e.Name == deviceId);
                        if (candidate != null && PrintedQueue.Remove(candidate))
                        {
                            this._log.Trace("Removing copy {0} ({1}) from accounting queue.", candidate.Job.Title,
                                candidate.Id);
                        }
                        }
                    }

                    // A fresh context is opened for each entry and disposed at the end of the
                    // iteration. The newest stored copy (highest Id) with this id on this device
                    // decides the case. A Printing copy is accounted in place, on the repository
                    // of this same context. A different finish time means a copy made outside
                    // ZenmeBex. An equal finish time means the copy is treated as already
                    // accounted.
                    using (var odb = new ZenmeBexDbContext())
                    {
                        var currentRepo = new CopyRepository(odb, true);
                        var dbState = currentRepo.All()
                            .OrderByDescending(e => e.Id)
                            .FirstOrDefault(e => e.Name == deviceId && e.Device.Id == this.Device.Id);
                        if (dbState != null)
                        {
                            if (dbState.State == CopyState.Printing)
                            {
                                AccountCopy(job, dbState, currentRepo);
                            }
                            else if (dbState.Finished != job.Finished)
                            {
                                // Accounting copy not started by ZenmeBex
                                CreateCopyAndAccount(job);
                            }
                            else
                            {
                                this._log.Warn("Copy with device id {0}, finished at {1} seems as accounted.",
                                    deviceId, job.Finished);
                            }
                        }
                        else if (job.HasAccountingInfo())
                        {
                            // Accounting copy not started by ZenmeBex
                            success &= this.CreateCopyAndAccount(job);
                        }
                        else
                        {
                            this._log.Warn("Skip accounting of job {0} due to invalid data (no accounting logs).",
                                job.Title);
                            success = false;
                        }
                    }
                }
            }

            return success;
        }

        /// <summary>
        /// Builds a job in ProcessedCopied state and a copy, both dated at the log's finish time,
        /// and accounts the copy through the checker's CopyRepo. Returns false only when no owner
        /// matched and the fallback user was used; in that case the title gets the raw job owner as
        /// a prefix.
        /// </summary>
        private bool CreateCopyAndAccount(Copy log)
        {
            var success = true;
            string deviceId = log.Name.Substring(log.Name.LastIndexOf(':') + 1);
            this._log.Info("Accounting operation outside of ZenmeBex with device id {0}.", deviceId);

            // An Owner of -1 means JobOwner holds a card value, and any other value below 1 means
            // it holds a login. For example, Owner -1 with JobOwner "1234" picks the user whose
            // Card credential is "1234", while Owner 5 loads user 5 by id.
            CredentialType type = log.Owner == -1 ? CredentialType.Card : CredentialType.Login;
            User owner = log.Owner > 0 ? UserRepo.Get(log.Owner) : UserRepo.All().FirstOrDefault(e => e.Credentials.Any(f => f.Type == type && f.Value == log.JobOwner));
            if (owner == null)
            {
                success = false;
                this._log.Info("Unknown user {0} ({1}). Using Administrator as default accounting.", log.JobOwner, log.Owner);
                owner = UserRepo.Get(1); // this is the Administrator
                log.Title = string.Format("{0}: {1}", log.JobOwner, log.Title);
            }

            // A log project with an id is loaded by id, otherwise by code. The owner's
            // DefaultProject code is used only when the log has no project at all, so a log
            // project that finds no match leaves project null.
            var project = log.Project == null ? null : log.Project.Id > 0 ? ProjectRepo.Get(log.Project.Id) : ProjectRepo.All().FirstOrDefault(e => e.Code == log.Project.Code);
            if (log.Project == null && owner.Credentials.Any(e => e.Type == CredentialType.DefaultProject))
            {
                string projectCode = owner.Credentials.First(e => e.Type == CredentialType.DefaultProject).Value;
                project = ProjectRepo.All().FirstOrDefault(e => e.Code == projectCode);
            }

            // Job must be created in the same state of a copy, because we need to do it a posteriori
            var job = new Job()
            {
                Title = log.Title,
                Owner = owner,
                Received = log.Finished,
                State = JobState.ProcessedCopied,
                Project = project
            };
            var copy = new Copy()
            {
                Type = log.Type, // This should be defined and always Copy (but could be custom logs)
                Device = this.Device,
                User = owner,
                Job = job,
                Started = log.Finished,
                Project = project
            };

            // Same scenario of AccountCopy with unknown copy (no API calls, just start accounting the received copy)
            this.AccountCopy(log, copy);
            return success;
        }

        private void AccountCopy(Copy log, Copy dbState)
        {
            this.AccountCopy(log, dbState, this.CopyRepo);
        }

		/// <summary>
		/// Moves the log's accountings onto the stored copy and points each accounting back to it.
		/// It prices them with the device price list when one exists, marks the copy Printed with
		/// the log's finish time, moves a still-Processing parent job to Processed, and saves
		/// through the given repository.
		/// </summary>
		private void AccountCopy(Copy log, Copy dbState, ICopyRepository currentRepo)
		{
			this._log.Debug("Received accounting information for copy {0} ({1}, device id: {2}).", dbState.Job.Title, dbState.Id, dbState.Name);

			dbState.Accountings = log.Accountings;
			dbState.Accountings.ToList().ForEach(e => e.Copy = dbState);

            if (Device.PriceList != null)
            {
                foreach (var accounting in dbState.Accountings)
                {
                    accounting.ApplyPricelist(Device.PriceList);
                }
            }
            
			dbState.Finished = log.Finished;
			dbState.State = CopyState.Printed; // Also Copy could be skipped because it's not over!!

			if (dbState.Job.State == JobState.Processing)
			{
				// Job accounted prior to end of this copy! Next copy or cancel will be a skipped copy.
				// We don't put Job to Accounted to fire events on Job state (also one of the child copies is accounted)
				dbState.Job.State = JobState.Processed; // This is only for copies... print always enters Printed by events
			}
			currentRepo.Update(dbState);
		}
    }
}
