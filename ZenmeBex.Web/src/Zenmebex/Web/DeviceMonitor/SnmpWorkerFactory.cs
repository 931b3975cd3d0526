/*
 * Returns SnmpWorker for v1 and v2c, Snmp3Worker for v3, and throws NotImplementedException for
 * any other version.
 */
using System;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Web.DeviceMonitor
{
    public class SnmpWorkerFactory
    {
        public static ISnmpWorker Create(Device device)
        {
            switch(device.SnmpConfig.Version)
            {
                case Contracts.Entities.SnmpVersions.v1:
                case Contracts.Entities.SnmpVersions.v2c:
                    return new SnmpWorker(device);
                    
                case Contracts.Entities.SnmpVersions.v3:
                    return new Snmp3Worker(device);
            }

            throw new NotImplementedException();
        }
    }
}
