using System.Collections.Generic;
using System.Text;
using ZenmeBex.Contracts.Enums;

namespace ZenmeBex.Contracts.Dto
{
    /// <summary>
    /// State of a device as read over SNMP; stored as JSON in DeviceCondition.
    /// </summary>
    public class MfpStatus
    {
        public long Id { get; set; }

        public string Ip { get; set; }

        public string Name { get; set; }

        /// <summary>hrDeviceStatus of the printer.</summary>
        public DeviceSnmpStatus DeviceStatus { get; set; }

        /// <summary>hrPrinterStatus.</summary>
        public PrinterStatus PrinterStatus { get; set; }

        /// <summary>hrPrinterDetectedErrorState, its octets read as a little-endian number.</summary>
        public long PrinterErrorState { get; set; }

        public List<Tray> Trays { get; set; }

        public List<Supply> Supplies { get; set; }

        public List<Alert> Alerts { get; set; }

        public MfpStatus()
        {
            Trays = new List<Tray>();
            Supplies = new List<Supply>();
            Alerts = new List<Alert>();
        }

        public MfpStatus(string ip) : this()
        {
            Ip = ip;
        }

        /// <summary>
        /// Running is Ok, Warning is Warning, Testing is Critical and Down is Down; a device that
        /// gave no status is Unknown.
        /// </summary>
        public DeviceState ToDeviceState()
        {
            switch (DeviceStatus)
            {
                case DeviceSnmpStatus.Running: return DeviceState.Ok;
                case DeviceSnmpStatus.Warning: return DeviceState.Warning;
                case DeviceSnmpStatus.Testing: return DeviceState.Critical;
                case DeviceSnmpStatus.Down: return DeviceState.Down;
                default: return DeviceState.Unknown;
            }
        }

        public override string ToString()
        {
            var builder = new StringBuilder();
            builder.AppendLine(string.Format("{0} ({1}): {2}, {3}", Name, Ip, DeviceStatus, PrinterStatus));
            foreach (var tray in Trays)
            {
                builder.AppendLine(string.Format("{0} ({1}): {2}%", tray.Name, tray.MediaName(), tray.Available));
            }
            foreach (var supply in Supplies)
            {
                builder.AppendLine(string.Format("{0}: {1}%", supply.Name, supply.Available));
            }
            return builder.ToString();
        }
    }
}
