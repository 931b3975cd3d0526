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

        public MfpStatus()
        {
        }

        public MfpStatus(string ip)
        {
            Ip = ip;
        }
    }
}
