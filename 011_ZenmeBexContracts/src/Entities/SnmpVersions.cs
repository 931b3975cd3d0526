namespace ZenmeBex.Contracts.Entities
{
    public enum SnmpVersions
    {
        /// <summary>
        /// SNMP protocol version used when polling devices.
        /// </summary>
        v2c,

        v3,

        v1,

        // Names the web application (016) uses.
        V1 = v1,

        V2c = v2c,

        V3 = v3
    }
}
