using System;
using ZenmeBex.Contracts.Enums;

namespace ZenmeBex.Contracts.Dto
{
    /// <summary>
    /// Active alert of a device (a row of the Printer-MIB prtAlertTable).
    /// </summary>
    public class Alert
    {
        public AlertSeverity Severity { get; set; }

        public AlertTrainingLevel TrainingLevel { get; set; }

        public int Location { get; set; }

        public string Description { get; set; }

        /// <summary>prtAlertTime: the device's uptime when the alert was raised.</summary>
        public TimeSpan Persists { get; set; }

        public override string ToString()
        {
            return string.Format("{0}: {1}", Severity, Description);
        }
    }
}
