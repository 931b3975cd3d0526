using System;
using System.Collections.Concurrent;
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
        private readonly IDictionary<long, DirectQueue> _printingDevices = new ConcurrentDictionary<long, DirectQueue>();
        private object _initLock = new object();
        private readonly Logger _log = LogManager.GetCurrentClassLogger();
        private static readonly PrintPool Pool = new PrintPool();

        public static DirectQueue DirectQueue(long id)
        {
            return Pool.Get(id);
        }

        /// <summary>
        /// Starts a new queue when none exists for the device or the existing one has stopped. The
        /// check and start are done under a lock, so concurrent callers share one queue per id.
        /// </summary>
        private DirectQueue Get(long id)
        {
            lock (_initLock)
            {
                if (!_printingDevices.ContainsKey(id) || !_printingDevices[id].Running)
                {
                    var waitHandle = new AutoResetEvent(false);
                    Task.Factory.StartNew(() => InitPrinting(id, waitHandle), TaskCreationOptions.LongRunning);
                    // On timeout the method throws instead of reading an entry that InitPrinting
                    // has not stored yet.
                    if (!waitHandle.WaitOne(TimeSpan.FromSeconds(5)))
                    {
                        _log.Warn("Cannot initialize direct queue for device {0} within timeout 5s... !", id);
                        throw new TimeoutException("Cannot initialize direct queue for device " + id + " within timeout.");
                    }
                }
                return _printingDevices[id];
            }
        }

        private void InitPrinting(long id, AutoResetEvent waitHandle)
        {
            _log.Trace("Preparing direct queue for device {0}", id);
            // Running is set before the queue is stored, so a later Get does not take it for stopped.
            var dq = new DirectQueue(id) { Running = true };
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
