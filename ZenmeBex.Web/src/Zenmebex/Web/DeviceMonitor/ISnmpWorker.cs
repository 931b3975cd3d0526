using System.Collections.Generic;
using ZenmeBex.Contracts.Dto;
using SnmpSharpNet;

namespace ZenmeBex.Web.DeviceMonitor
{
    /// <summary>
    /// Reads and writes a device's SNMP variables (v1/v2c or v3, see SnmpWorkerFactory).
    /// </summary>
    public interface ISnmpWorker
    {
        MfpStatus DeviceStatus();

        string DeviceModel();

        string SerialNumber();

        string ReadString(string oid);

        int ReadInt(string oid);

        long ReadLong(string oid);

        AsnType Read(string oid);

        bool Set(params Vb[] vbs);

        Dictionary<Oid, AsnType> Walk(string oid);
    }
}
