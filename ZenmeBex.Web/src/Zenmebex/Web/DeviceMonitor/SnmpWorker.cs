/*
 * Talks SNMP v1 or v2c to one device through a SimpleSnmp client bound to its IP and read
 * community. The base class drives the calls: ConnectToDevice checks the device is reachable and
 * fills Result.Name, then Read, Walk and Set fetch or change values. The client and its timeout
 * and community are shared by every call on one instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZenmeBex.Contracts.Entities;
using SnmpSharpNet;

namespace ZenmeBex.Web.DeviceMonitor
{
    internal class SnmpWorker : BaseSnmpWorker, IDisposable
    {
        SnmpVersion _version;

        SimpleSnmp Snmp { get; set; }

        SnmpConfig Config { get; set; }

        public SnmpWorker(Device device)
        {
            Config = device.SnmpConfig;
            // Only v1 maps to Ver1; every other configured version becomes Ver2.
            _version = Config.Version == Contracts.Entities.SnmpVersions.v1 ? 
                SnmpSharpNet.SnmpVersion.Ver1 : 
                SnmpSharpNet.SnmpVersion.Ver2;
            // Gets use a short 500 ms timeout; Walk raises it later.
            Snmp = new SimpleSnmp(device.Ip, Config.GetCommunity) { Timeout = 500 };
            Result = new Contracts.Dto.MfpStatus(device.Ip) { Name = device.Name, Id = 1 };
        }

        protected override bool ConnectToDevice()
        {
            // The single sysName request is reused on every attempt.
            var pdu = Pdu.GetPdu();
            pdu.VbList.Add(SnmpMibs.SysName);

            var loops = 0;
            bool result;
            do
            {
                loops++;
                var data = Snmp.Get(_version, pdu);
                result = data != null && pdu.ErrorStatus == 0;
                if (result)
                {
                    Result.Name = data?.Values.First().ToString();
                }
            } while (!result && loops < 3);
            

            return result;
        }

        public void Dispose()
        {
        }

        public override AsnType Read(string snmpOid)
        {
            AsnType answer = null;

            // Returns null when the device gives no answer or the reply lacks the requested OID.
            var result = Snmp.Get(_version, new[] { snmpOid });
            var re = new Oid(snmpOid);
            if (result != null && result.ContainsKey(re))
            {
                answer = result[re];
            }

            return answer;
        }

        public override Dictionary<Oid, AsnType> Walk(string oid)
        {
            // The 5000 ms timeout stays set for later Read and Set calls on this instance.
            Snmp.Timeout = 5000;
            return Snmp.Walk(_version, oid);
        }

        public override bool Set(params Vb[] vbs)
        {
            // Sends with the write community, then puts the read community back so later Gets use
            // it again.
            Snmp.Community = Config.SetCommunity;

            var result = Snmp.Set(_version, vbs);

            Snmp.Community = Config.GetCommunity;

            return result != null && result.Count > 0;
        }
    }
}
