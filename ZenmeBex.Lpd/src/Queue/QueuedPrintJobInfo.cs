using ZenmeBex.Lpd.Common;

namespace ZenmeBex.Lpd.Queue
{
    /// <summary>
    /// A job waiting on a queue: its number, name and owner, and the job itself.
    /// </summary>
    public class QueuedPrintJobInfo
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public string Owner { get; set; }

        public PrintJob printJob { get; set; }

        public QueuedPrintJobInfo(PrintJob job)
        {
            Id = job.ControlFile.JobNumber;
            Name = job.Name;
            Owner = job.Owner;
            printJob = job;
        }
    }
}
