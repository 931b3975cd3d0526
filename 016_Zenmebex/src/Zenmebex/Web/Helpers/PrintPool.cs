using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Ipp;
using NLog;

namespace ZenmeBex.Web.Helpers
{
    public class PrintPool
    {
        private readonly IDictionary<long, DirectQueue> _printingDevices = new Dictionary<long, DirectQueue>();
        private object _initLock = new object();
        private readonly Logger _log = LogManager.GetCurrentClassLogger();
        private static readonly PrintPool Pool = new PrintPool();

        public static DirectQueue DirectQueue(long id)
        {
            return Pool.Get(id);
        }

        /// <summary>
        /// Starts a new queue when none exists for the device or the existing one has stopped. The
        /// dictionary is not locked, so concurrent callers can each start a queue for the same id.
        /// </summary>
        private DirectQueue Get(long id)
        {
            if (!_printingDevices.ContainsKey(id) || !_printingDevices[id].Running)
            {
                var waitHandle = new AutoResetEvent(false);
                Task.Factory.StartNew(() => InitPrinting(id, waitHandle));
                // On timeout the method still falls through to the dictionary lookup, which throws
                // KeyNotFoundException if InitPrinting has not stored the queue yet.
                if (!waitHandle.WaitOne(TimeSpan.FromSeconds(5)))
                {
                    _log.Warn("Cannot initialize direct queue for device {0} within timeout 5s... !", id);
                }
            }
            return _printingDevices[id];
        }

        private void InitPrinting(long id, AutoResetEvent waitHandle)
        {
            _log.Trace("Preparing direct queue for device {0}", id);
            var dq = new DirectQueue(id);
            // The queue is stored and the waiter released before Run. Run is expected to block
            // this background task for the queue's lifetime.
            _printingDevices[id] = dq;
            waitHandle.Set();
            dq.Run();
        }
    }

    public class PrintTask
    {
        public PrintTask(Job job, PrintOptions po)
        {
            Job = job;
            PrintOptions = po;
        }

        public Job Job { get; set; }

        public PrintOptions PrintOptions { get; set; }
    }
}
