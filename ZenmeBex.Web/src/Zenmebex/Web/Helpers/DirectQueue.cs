/*
 * Prints jobs for one device from an in-memory queue, on the thread that calls Run. AddJob
 * enqueues under a lock and wakes the loop. Each pass takes up to ten consecutive tasks whose
 * print options equal those of the first task and prints them together in a fresh database
 * context. After five empty polls since the last AddJob, the loop stops and Running turns false.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ZenmeBex.Dao;

namespace ZenmeBex.Web.Helpers
{
    public class DirectQueue
    {
        public bool Running { get; set; }
        private long _deviceId;
        private readonly NLog.Logger _log = NLog.LogManager.GetCurrentClassLogger();
        private readonly Queue<JobPrintTask> _tasks = new Queue<JobPrintTask>();
        private AutoResetEvent _waitHandle = new AutoResetEvent(false);
        /// <summary>
        /// Counts empty polls since the last AddJob; five of them end Run.
        /// </summary>
        private int _emptyAttempts;

        public DirectQueue(long id)
        {
            _deviceId = id;
        }

        public void Run()
        {
            _log.Info($"Preparing direct queue for device {_deviceId}");
            Running = true;
            while (KeepRunning())
            {
                bool empty;
                lock (_tasks)
                {
                    empty = _tasks.Count == 0;
                    if (empty) _emptyAttempts++;
                }
                if (empty)
                {
                    // Waits up to one second and returns early when AddJob signals, so an idle
                    // queue ends after about five seconds.
                    _waitHandle.WaitOne(System.TimeSpan.FromSeconds(1));
                    continue;
                }

                try
                {
                    var ids = new List<long>();
                    JobPrintTask task;
                    lock (_tasks)
                    {
                    task = _tasks.Dequeue();
                    ids.Add(task.Id);
                    var next = true;
                    // Batching stops at ten ids or at the first task with different options. For A
                    // and B with the same options followed by C, A and B print together and C
                    // waits for the next pass.
                    while (ids.Count < 10 && _tasks.Count > 0 && next)
                    {
                        var test = _tasks.Peek();
                        if (task.PrintOptions.Equals(test.PrintOptions))
                        {
                            ids.Add(_tasks.Dequeue().Id);
                        }
                        else
                        {
                            next = false;
                        }
                    }
                    }

                    _log.Trace("Printing {0} job(s) from direct queue.", ids.Count);

                    using (var ctx = new ZenmeBexDbContext())
                    {
                        var repos = new UnitOfWork(ctx);
                        var device = repos.DeviceRepo.Get(_deviceId);
                        // Ids that have no job row are simply absent from the list.
                        var jobList = repos.JobRepo.All().Where(e => ids.Contains(e.Id)).ToList();
                        var printWrapper = new PrintWrapper(repos, device);
                        printWrapper.PrintJobs(jobList, task.PrintOptions);
                    }
                }
                catch (System.Exception ex)
                {
                    // A failing batch is logged and the loop goes on; its tasks are already
                    // dequeued and are not retried.
                    _log.Error(ex, "Error during printing ..");
                }
            }
            Running = false;
            _log.Info($"Finnishing direct queue for device {_deviceId}");
        }

        private bool KeepRunning()
        {
            lock (_tasks)
            {
                // The count and the counter are checked under the same queue lock AddJob uses, so
                // a job added before this check keeps the loop alive.
                if (_tasks.Count > 0 || _emptyAttempts < 5) return true;
                Running = false;
                return false;
            }
        }

        public bool AddJob(long id, Ipp.PrintOptions po)
        {
            try
            {
                _log.Info($"Adding job id {id} to direct queue");
                // The queue is shared with the thread running Run; access is locked on it.
                lock (_tasks)
                {
                    _tasks.Enqueue(new JobPrintTask(id, po));
                    _emptyAttempts = 0;
                }
                _waitHandle.Set();
                return true;
            }
            catch (System.Exception ex)
            {
                _log.Warn(ex, "Enqueue of job to existing direct queue wasn't possible.");
                return false;
            }
        }
    }
}
