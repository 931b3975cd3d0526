namespace ZenmeBex.Lpd.Common
{
    /// <summary>
    /// The control file of a job and the commands read from it.
    /// </summary>
    public class ControlFile : PrintFile
    {
        public ControlFileCommands ControlFileCommands { get; set; }

        public ControlFile()
        {
        }

        public ControlFile(string name, string contents) : base(name)
        {
            ControlFileCommands = ControlFileCommands.Parse(contents);
        }
    }
}
