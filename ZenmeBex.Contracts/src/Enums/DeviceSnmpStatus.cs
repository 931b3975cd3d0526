/*
 * SNMP device status values, numbered 0 to 5 from Undefined.
 */
namespace ZenmeBex.Contracts.Enums
{
    public enum DeviceSnmpStatus
    {
        Undefined,

        Unknown,

        Running,

        Warning,

        Testing,

        Down
    }
}
