/*
 * Adapts a job to IStorageItem so queued jobs can be listed like files; every value is read live
 * from the wrapped job.
 */
using ZenmeBex.Contracts.Entities;
using System;

namespace ZenmeBex.Storage
{
    public class ZenmeBexJob : IStorageItem
    {
        private readonly Job _job;

        public string Id
        {
            get { return _job.Id.ToString(); }
        }

        public string Name
        {
            get { return _job.Title; }
            // Assignments are discarded; the title always comes from the job.
            set { return; }
        }

        public bool IsDirectory
        {
            get { return false; }
        }

        public DateTime Created
        {
            get { return _job.Received; }
        }

        public ZenmeBexJob(Job job)
        {
            _job = job;
        }

        /// <summary>
        /// int.Parse throws on a non-numeric id. Only Id is set, so Name and Created hold defaults.
        /// </summary>
        public ZenmeBexJob(string jobId)
        {
            _job = new Job() { Id = int.Parse(jobId) };
        }
    }
}
