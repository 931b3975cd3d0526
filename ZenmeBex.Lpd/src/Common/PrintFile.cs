namespace ZenmeBex.Lpd.Common
{
    /// <summary>
    /// A file of a job as the client named it: "cfA" or "dfA", a three-digit job number, then the
    /// name of the host that made it (RFC 1179, 7.2 and 7.3).
    /// </summary>
    public class PrintFile
    {
        public string Name { get; set; }

        public string JobNumber { get; set; }

        public string HostName { get; set; }

        public PrintFile()
        {
        }

        public PrintFile(string name)
        {
            Name = name;
            if (name.Length >= 6)
            {
                JobNumber = name.Substring(3, 3);
                HostName = name.Substring(6);
            }
        }
    }
}
