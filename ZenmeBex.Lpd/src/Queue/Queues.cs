using ZenmeBex.Lpd.Common;

namespace ZenmeBex.Lpd.Queue
{
    /// <summary>
    /// The queues of the daemon. A job sent to any queue name waits on the default queue; the job
    /// keeps the name it was sent to.
    /// </summary>
    public class Queues
    {
        public delegate void AddJobEventHandler(object sender, string queue, QueuedPrintJobInfo job);

        private static readonly Queues Instance = new Queues();

        /// <summary>
        /// Raised for every job received, before it waits on its queue.
        /// </summary>
        public event AddJobEventHandler addJobEvent;

        public PrintQueue DefaultQueue { get; set; }

        private Queues()
        {
        }

        public static Queues getInstance()
        {
            return Instance;
        }

        internal void addJob(PrintJob job)
        {
            var queue = DefaultQueue;
            var info = new QueuedPrintJobInfo(job);
            addJobEvent?.Invoke(this, queue.Name, info);
            queue.Jobs.Add(info);
        }
    }
}
