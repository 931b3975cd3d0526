using System.Collections.Generic;

namespace ZenmeBex.Client
{
    /// <summary>
    /// The user's answer to the printing node: hold the job, or release it on Printer, one of Printers.
    /// Remember answers the next questions without asking.
    /// </summary>
    public class CurrentDecision
    {
        public static CurrentDecision Instance { get; } = new CurrentDecision();

        public bool Release { get; set; }
        public bool Remember { get; set; }
        public IList<Printer> Printers { get; set; }
        public Printer Printer { get; set; }
    }
}
