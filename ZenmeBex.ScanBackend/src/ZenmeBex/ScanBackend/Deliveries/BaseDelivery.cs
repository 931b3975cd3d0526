/*
 * Abstract base for delivery targets that receive separated scan blocks. It holds the connection
 * string, delivery id, user, parameters and a parameter repository, and supplies default hooks for
 * subclasses to override, while CanDeliver and DoDelivery stay abstract.
 */
using System.Collections.Generic;
using NLog;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.ScanBackend.Deliveries
{
    public abstract class BaseDelivery : ScanDelivery
    {
        public delegate void OnDelivery(string code);

        /// <summary>
        /// Public callback field, null until a caller assigns it.
        /// </summary>
        public OnDelivery DoOnDelivery;

        protected Logger Log = LogManager.GetCurrentClassLogger();

        public string ConnectionString { get; set; }
        public long DeliveryId { get; set; }
        public User User { get; set; }
        public IDictionary<string, string> Parameters { get; set; }
        public IScanParameterRepository ParameterRepository { get; set; }

        public virtual bool CreateDelivery()
        {
            return true;
        }

        public virtual void FinishDelivery()
        {
        }

        public virtual void Reset(string configuration)
        {
            ConnectionString = configuration;
        }

        public abstract bool CanDeliver();
        /// <summary>
        /// Report delivery defaults to DoDelivery with the same blocks.
        /// </summary>
        public virtual void DoReportDelivery(IList<ScanBlock> blocks) { DoDelivery(blocks); }
        public abstract void DoDelivery(IList<ScanBlock> blocks);
    }
}
