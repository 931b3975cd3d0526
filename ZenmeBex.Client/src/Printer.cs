namespace ZenmeBex.Client
{
    /// <summary>
    /// A printer the printing node offers for releasing a job, as it sent it ("ip,name").
    /// </summary>
    public class Printer
    {
        public string Ip { get; set; }
        public string Name { get; set; }
    }
}
