using NLog;
using SnmpSharpNet;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Web.DeviceMonitor;

namespace ZenmeBex.Web.Helpers.Xerox
{
    /// <summary>
    /// Web services of a Xerox device that ZenmeBex needs switched on; the value is the last
    /// number of the device setting that enables the service.
    /// </summary>
    public enum XeroxWs
    {
        XsaWs = 1,
        AccessConfigWs = 2
    }

    /// <summary>
    /// Reads and switches on the device's web services over SNMP. The state is read from the
    /// setting's OID (1 = enabled); it is changed through the same password-protected setting
    /// request that XsaInstaller uses.
    /// </summary>
    public class XeroxSnmpProxy
    {
        private const string WebServiceEnabled = "1.3.6.1.4.1.253.8.74.6.2.1.9.6.157.150.{0}";

        private readonly Logger _log = LogManager.GetCurrentClassLogger();
        private Device Device { get; set; }
        private ISnmpWorker Snmp { get; set; }

        public XeroxSnmpProxy(Device device)
        {
            Device = device;
            Snmp = SnmpWorkerFactory.Create(device);
        }

        public bool IsWebServiceEnabled(XeroxWs service)
        {
            var enabled = Snmp.ReadInt(Oid(service)) == 1;
            _log.Debug("Web service {0} on device {1} enabled: {2}", service, Device.Ip, enabled);
            return enabled;
        }

        public bool EnableWebService(XeroxWs service)
        {
            _log.Debug("Enabling web service {0} on device {1}", service, Device.Ip);
            return Snmp.Set(new[]
            {
                new Vb(new Oid("1.3.6.1.4.1.253.8.74.7.2.1.1.6")) {Type = AsnType.INTEGER, Value = new Integer32(2225)},
                new Vb(new Oid("1.3.6.1.4.1.253.8.74.7.2.1.2.6")) {Type = AsnType.OCTETSTRING, Value = new OctetString(string.Format("OI={0}:OV=1:", Oid(service)))},
                new Vb(new Oid("1.3.6.1.4.1.253.8.74.7.2.1.8.6")) {Type = AsnType.OCTETSTRING, Value = new OctetString(Device.DevicePassword ?? "1111")}
            });
        }

        private static string Oid(XeroxWs service)
        {
            return string.Format(WebServiceEnabled, (int)service);
        }
    }
}
