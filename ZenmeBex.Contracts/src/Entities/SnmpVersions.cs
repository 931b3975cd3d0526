/*
 * SNMP versions. v2c is 0 and the default, while v1 is 2, so the numbers do not follow version
 * order.
 */
namespace ZenmeBex.Contracts.Entities
{
    public enum SnmpVersions
    {
        v2c,

        v3,

        v1
    }
}
