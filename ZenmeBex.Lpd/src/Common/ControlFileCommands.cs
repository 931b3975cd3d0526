namespace ZenmeBex.Lpd.Common
{
    /// <summary>
    /// The lines of a control file that the services use (RFC 1179, 7.2): P user identification,
    /// J job name, H host name and N name of source file.
    /// </summary>
    public class ControlFileCommands
    {
        public string UserName { get; set; }

        public string Title { get; set; }

        public string Host { get; set; }

        public string FileName { get; set; }

        public static ControlFileCommands Parse(string contents)
        {
            var commands = new ControlFileCommands();
            foreach (var line in contents.Split('\n'))
            {
                if (line.Length < 2)
                {
                    continue;
                }
                var value = line.Substring(1).TrimEnd('\r');
                switch (line[0])
                {
                    case 'P':
                        commands.UserName = value;
                        break;
                    case 'J':
                        commands.Title = value;
                        break;
                    case 'H':
                        commands.Host = value;
                        break;
                    case 'N':
                        commands.FileName = value;
                        break;
                }
            }
            return commands;
        }
    }
}
