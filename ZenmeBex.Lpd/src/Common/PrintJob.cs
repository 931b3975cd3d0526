namespace ZenmeBex.Lpd.Common
{
    /// <summary>
    /// A job received on a queue: its control and data file, who sent it and from where. It is kept
    /// as JSON by the printing node while the server is offline.
    /// </summary>
    public class PrintJob
    {
        public ControlFile ControlFile { get; set; }

        public DataFile DataFile { get; set; }

        /// <summary>
        /// The user the control file names.
        /// </summary>
        public string Owner { get; set; }

        /// <summary>
        /// The job name the control file gives.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The queue the client sent the job to.
        /// </summary>
        public string Queue { get; set; }

        /// <summary>
        /// The address the job came from.
        /// </summary>
        public string SourceIp { get; set; }
    }
}
