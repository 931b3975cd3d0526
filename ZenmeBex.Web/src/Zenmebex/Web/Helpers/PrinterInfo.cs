using System.Threading.Tasks;
using NLog;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Enums;
using ZenmeBex.Dao;
using ZenmeBex.Ipp;
using ZenmeBex.Web.Helpers.Xerox;

namespace ZenmeBex.Web.Helpers
{
    public class PrinterInfo
    {
        private readonly Logger _log = LogManager.GetCurrentClassLogger();

        public PrinterInfo(Device device)
        {
            Device = device;
            DetectDeliveryType();
        }

        public long Id => Device.Id;

        public Device Device { get; set; }

        public IJobCompletedChecker Checker { get; private set; }

        public DeliveryType SelectedDelivery { get; private set;  }

        /// <summary>
        /// The order of checks sets precedence: the Xerox print service first (probing the device),
        /// then IPP (probing the device), then LPR. Explicit Lpr is honoured only when the
        /// earlier probes do not apply.
        /// </summary>
        private void DetectDeliveryType()
        {
            if ((Device.DeliveryType == DeliveryType.Auto || Device.DeliveryType == DeliveryType.Ws)
                && Device.Vendor == Vendors.Xerox && XeroxProxy.CheckPrintService(Device))
            {
                SelectedDelivery = DeliveryType.Ws;
            }
            else if ((Device.DeliveryType == DeliveryType.Auto || Device.DeliveryType.SupportsIpp())
                && IppHelper.IsIppEnabeld(Device))
            {
                SelectedDelivery = Device.PreferSsl ? DeliveryType.Ipps : DeliveryType.Ipp;
            }
            else if (Device.DeliveryType == DeliveryType.Lpr)
            {
                SelectedDelivery = DeliveryType.Lpr;
            }
            else
            {
                SelectedDelivery = DeliveryType.Lpr;
            }
            // Fiery devices always end up on Lpr, overriding whatever was detected above,
            // including an explicit IPP setting.
            if (Device.Vendor == Vendors.Fiery)
            {
                SelectedDelivery = DeliveryType.Lpr;
            }
            _log.Trace("Detected job delivery {0} on device {1}", SelectedDelivery, Device);
        }

        /// <summary>
        /// Checker choice follows vendor before delivery. Fiery always gets its own checker, and
        /// Xerox with accounting uses a shared holder. IPP tracking applies only when the chosen
        /// delivery supports IPP. Otherwise a checker is used that does not track.
        /// </summary>
        public void InitChecker()
        {
            if (Device.Vendor == Vendors.Fiery)
            {
                Checker = new FieryChecker(Device);
            }
            else if (Device.Vendor == Vendors.Xerox && Device.UseAccounting)
            {
                Checker = AccountingCheckerHolder.GetChecker(Device);
            }
            else if (SelectedDelivery.SupportsIpp())
            {
                Checker = new IppChecker(Device);
            }
            else
            {
                Checker = new EmptyChecker(Device);
            }
            // A checker that is already running is left alone, which matters for the accounting
            // holder's checker. Start is not awaited, and its exceptions are not observed here.
            if (!Checker.Running)
            {
                Task.Factory.StartNew(() => Checker.Start());
            }
        }
    }
}
