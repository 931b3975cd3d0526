/*
 * Exposes print jobs from a spooler or shared queue as a read-only listing. Ls pulls jobs from the
 * job repository and wraps each in a ZenmeBexJob; Detail reloads one job by its numeric id. No
 * connection string is used, and connection checks always succeed.
 */
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZenmeBex.Storage
{
    public class ZenmeBexStorage : BaseReadOnlyStorage
    {
        private Destination Queue { get; set; }

        private IJobRepository JobRepo { get; set; }

        private bool SharedSpool { get; set; }

        public ZenmeBexStorage(User user, Destination queue, IJobRepository jobRepo, bool sharedSpool)
            : base(null, user)
        {
            Queue = queue;
            JobRepo = jobRepo;
            SharedSpool = sharedSpool;
        }

        public override bool PrepareConnection()
        {
            return true;
        }

        public override bool CanConnect()
        {
            return true;
        }

        public override IList<IStorageItem> Ls(IStorageItem parent = null, bool showFiles = true, string search = null)
        {
            List<IStorageItem> result = new List<IStorageItem>();

            // The conditional ends before Where, so the queue-id and Waiting filter applies only
            // to SharedQ. A spooler with id -1 lists Waiting jobs; any other spooler lists Stop
            // jobs.
            var jobsResult = Queue.Type == DestinationTypes.Spooler
                ? JobRepo.Get(SharedSpool, User, Queue.Id == -1 ? JobState.Waiting : JobState.Stop)
                : JobRepo.Available(SharedSpool)
                .Where(e => e.Queue.Id == Queue.Id && e.State == JobState.Waiting);

            // Title matching is case-sensitive.
            if (!string.IsNullOrEmpty(search))
            {
                jobsResult = jobsResult.Where(e => e.Title.Contains(search));
            }

            result.AddRange(jobsResult.ToList().Select(e => new ZenmeBexJob(e)));

            return result;
        }

        public override string DownloadItem(IStorageItem item)
        {
            throw new NotSupportedException("Downloading from ZenmeBex storage is not supported.");
        }

        public override StorageItemDetail Detail(IStorageItem item)
        {
            // item.Id must parse as an integer. Owner and Source are read through, so the job must
            // carry both.
            var job = JobRepo.Get(int.Parse(item.Id));

            return new StorageItemDetail()
            {
                Id = job.Id.ToString(),
                Title = job.Title,
                Created = job.Received,
                Owner = job.Owner.UserName,
                FileType = job.Pdl.ToString(),
                Source = job.Source.Hostname
            };
        }

        public override IStorageItem ParseParentItem(string input)
        {
            return null;
        }

        /// <summary>
        /// The parent argument is ignored; jobs are identified by id alone.
        /// </summary>
        public override IStorageItem ParseListItem(string id, string parent)
        {
            return new ZenmeBexJob(id);
        }
    }
}
