/*
 * Abstract base for scan deliveries: Reset stores the configuration in ConnectionString,
 * subclasses decide in CanDeliver whether they can run and send blocks in DoDelivery, while
 * CreateDelivery and FinishDelivery default to doing nothing.
 */
using System.Collections.Generic;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.ScanBackend.Deliveries
{
    public abstract class BaseDelivery : ScanDelivery
    {
        public delegate void OnDelivery(string code);

        protected NLog.Logger Log = NLog.LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Callback a subclass may raise after delivering, passing a code; it is a public field, so
        /// callers attach handlers with +=.
        /// </summary>
        public OnDelivery DoOnDelivery;

        public virtual string ConnectionString { get; set; }

        public User User { get; set; }

        public IDictionary<string, string> Parameters { get; set; }

        public IScanParameterRepository ParameterRepository { get; set; }

        public virtual bool CreateDelivery()
        {
            return true;
        }

        public abstract bool CanDeliver();

        public abstract void DoDelivery(IList<ScanBlock> blocks);

        public virtual void FinishDelivery()
        {
        }

        public virtual void Reset(string configuration)
        {
            ConnectionString = configuration;
        }

        public virtual void DoReportDelivery(IList<ScanBlock> blocks)
        {
            DoDelivery(blocks);
        }
    }
}
