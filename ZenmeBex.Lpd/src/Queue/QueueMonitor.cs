/*
 * Takes one print queue's jobs off its blocking collection and passes each to the queue's handler
 * in arrival order, logging the outcome. The loop waits while the queue is empty and ends only
 * once the collection is marked complete and drained.
 */
using System;
using NLog;
using ZenmeBex.Lpd.Thread;

namespace ZenmeBex.Lpd.Queue
{
    /// <summary>
    /// Hands the jobs of one queue to its handler, one after the other, as they arrive.
    /// </summary>
    public class QueueMonitor : Runnable
    {
        private readonly Logger _log = LogManager.GetCurrentClassLogger();
        private readonly PrintQueue _queue;

        public QueueMonitor(PrintQueue queue)
        {
            _queue = queue;
        }

        public void run()
        {
            foreach (var job in _queue.Jobs.GetConsumingEnumerable())
            {
                try
                {
                    var handled = _queue.Handler.Process(job.printJob);
                    // The last argument inserts "n't" when Process returns false, so the message
                    // reads "wasn't handled".
                    _log.Info("Job {0} ({1}) of {2} on queue {3} was{4} handled.", job.Id, job.Name, job.Owner, _queue.Name, handled ? string.Empty : "n't");
                }
                catch (Exception e)
                {
                    // The failed job is dropped and the loop goes on to the next, so one throwing
                    // handler does not stop the monitor.
                    _log.Error(e, "Job {0} ({1}) on queue {2} failed.", job.Id, job.Name, _queue.Name);
                }
            }
        }
    }
}
