using System.Collections.Concurrent;
using ZenmeBex.Lpd.Handler;

namespace ZenmeBex.Lpd.Queue
{
    /// <summary>
    /// A named queue whose jobs wait for its monitor to hand them to the handler.
    /// </summary>
    public class PrintQueue
    {
        public string Name { get; private set; }

        public HandlerInterface Handler { get; private set; }

        internal BlockingCollection<QueuedPrintJobInfo> Jobs { get; private set; }

        public PrintQueue(string name, HandlerInterface handler)
        {
            Name = name;
            Handler = handler;
            Jobs = new BlockingCollection<QueuedPrintJobInfo>();
        }
    }
}
