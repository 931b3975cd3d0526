using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using NLog;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Ipp
{
    /// <summary>
    /// LPR client (RFC 1179): sends a copy's job to the printer's line printer daemon as one
    /// "receive a printer job" command with a control file and a data file printed as is ('l').
    /// </summary>
    public static class LprWrapper
    {
        private const int LpdPort = 515;
        private const string Queue = "lp";
        private const int BufferLength = 65536;
        private static readonly Logger _log = LogManager.GetCurrentClassLogger();
        private static int _jobNumber;

        public static void Print(Copy copy, PrintOptions options, bool enableChanger = true, int port = LpdPort)
        {
            var filename = PjlChanger.Prepare(copy, options, enableChanger);
            try
            {
                var number = (Interlocked.Increment(ref _jobNumber) % 1000).ToString("000");
                var host = Limit(Dns.GetHostName());
                var user = copy.User.Login();
                if (string.IsNullOrEmpty(user))
                {
                    user = copy.User.UserName;
                }
                var dataName = $"dfA{number}{host}";
                var title = (copy.Job.Title ?? string.Empty).Replace('\r', ' ').Replace('\n', ' ');
                var control = new StringBuilder()
                    .Append($"H{host}\n")
                    .Append($"P{Limit(user)}\n")
                    .Append($"J{title}\n")
                    .Append($"l{dataName}\n")
                    .Append($"U{dataName}\n")
                    .Append($"N{title}\n")
                    .ToString();
                var controlBytes = Encoding.UTF8.GetBytes(control);

                using (var client = new TcpClient(copy.Device.Ip, port))
                using (var stream = client.GetStream())
                {
                    Command(stream, $"\x02{Queue}\n");
                    Command(stream, $"\x02{controlBytes.Length} cfA{number}{host}\n", () => stream.Write(controlBytes, 0, controlBytes.Length));
                    Command(stream, $"\x03{new FileInfo(filename).Length} {dataName}\n", () =>
                    {
                        using (var file = File.OpenRead(filename))
                        {
                            file.CopyTo(stream, BufferLength);
                        }
                    });
                }
                _log.Info("Job {0} sent over LPR to {1}:{2}.", copy.Job.Title, copy.Device.Ip, port);
            }
            finally
            {
                if (filename != copy.Job.DataFile)
                {
                    File.Delete(filename);
                }
            }
        }

        /// <summary>
        /// Sends a command and waits for the daemon's acknowledgement, a zero byte; with data, the
        /// data and its closing zero byte must be acknowledged too.
        /// </summary>
        private static void Command(Stream stream, string command, Action data = null)
        {
            var bytes = Encoding.ASCII.GetBytes(command);
            stream.Write(bytes, 0, bytes.Length);
            Acknowledge(stream, command);
            if (data != null)
            {
                data();
                Command(stream, "\0");
            }
        }

        private static void Acknowledge(Stream stream, string command)
        {
            var answer = stream.ReadByte();
            if (answer != 0)
            {
                throw new IOException($"LPD refused the command {(int)command[0]} (answer {answer}).");
            }
        }

        /// <summary>
        /// RFC 1179 allows host and user names of at most 31 characters.
        /// </summary>
        private static string Limit(string value)
        {
            return value.Length > 31 ? value.Substring(0, 31) : value;
        }
    }
}
