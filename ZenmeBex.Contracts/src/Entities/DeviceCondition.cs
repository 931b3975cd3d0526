/*
 * Records a device's last checked state, a condition text, the check time and an SNMP status. Id
 * has a private setter, so outside code cannot assign it.
 */
using System;

namespace ZenmeBex.Contracts.Entities {
    public class DeviceCondition : IBaseEntity {
        public long                Id        { get; private set; }
        public virtual Device      Device    { get; set; }
        public Enums.DeviceState State     { get; set; }
        public string              Condition { get; set; }
        public DateTime            LastCheck { get; set; }

        public Dto.MfpStatus SnmpStatus { get; set; }
    }
}
