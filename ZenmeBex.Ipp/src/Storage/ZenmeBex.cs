/*
 * Exposes the system's own processed print jobs for one queue as a read-only IStorage. ZenmeBexJob
 * adapts a Job to IStorageItem. Its string-id constructor builds a stub holding only the numeric
 * id, which is enough for Detail because Detail looks the job up again in the repository. Ls asks
 * the repository for available jobs with the shared-spool flag, then keeps Processed jobs on this
 * queue and optionally filters by title. Downloading throws NotSupportedException, and connecting
 * or disconnecting needs no work.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Ipp.Storage
{
    public class ZenmeBexJob : IStorageItem
    {
        private readonly Job _job;

        public string Id {
            get
            {
                return _job.Id.ToString();
            }
        }
        
        public string Name {
            get {
                return _job.Title;
            }
            set { }
        }
        
        public bool IsDirectory {
            get
            {
                return false;
            }
        }
        
        public DateTime Created { 
            get{
                return _job.Received;
            }
        }

        public ZenmeBexJob(Job job)
        {
            _job = job;
        }

        public ZenmeBexJob(string jobId)
        {
            // int.Parse throws FormatException for a non-numeric id; the stub's title and received
            // time are left unset.
            _job = new Job { Id = int.Parse(jobId) };
        }
    }

    public class ZenmeBexStorage : IStorage
    {
        private Destination Queue { get; set; }
        private IJobRepository JobRepo { get; set; }
        private bool SharedSpool { get; set; }

        public ZenmeBexStorage(Destination queue, IJobRepository jobRepo, bool sharedSpool)
        {
            Queue = queue;
            JobRepo = jobRepo;
            SharedSpool = sharedSpool;
        }

        public bool PrepareConnection()
        {
            return true;
        }

        public bool CanConnect()
        {
            return true;
        }

        public IList<IStorageItem> Ls(IStorageItem parent = null, string search = null)
        {
            var result = new List<IStorageItem>();

            // Every job must carry a Queue, since jobs are matched to this queue by Queue.Id.
            var jobs = JobRepo.Available(SharedSpool).Where(e => e.Queue.Id == Queue.Id && e.State == JobState.Processed);

            if (!string.IsNullOrEmpty(search))
            {
                // Title search is a case-sensitive substring match.
                jobs = jobs.Where(e => e.Title.Contains(search));
            }

            // ToList runs the query once before each job is wrapped.
            result.AddRange(jobs.ToList().Select(e => new ZenmeBexJob(e) as IStorageItem));

            return result;
        }

        public string DownloadItem(IStorageItem item)
        {
            throw new NotSupportedException("Downloading from ZenmeBex storage is not supported.");
        }

        public StorageItemDetail Detail(IStorageItem item)
        {
            // Looks the job up again by numeric id, so a stub ZenmeBexJob is enough.
            var job = JobRepo.Get(int.Parse(item.Id));
            // Owner needs job.Owner to be set, and FileType is the name of the Pdl value, not a
            // file extension.
            return new StorageItemDetail
            {
                Id = job.Id.ToString(),
                Title = job.Title,
                Created = job.Received,
                Owner = job.Owner.UserName,
                FileType = job.Pdl.ToString()
            };
        }

        public void Disconnect()
        {
            // nothing needed
        }
    }
}
