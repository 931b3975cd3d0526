using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using Xunit;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Ipp;

namespace ZenmeBex.Tests.Lpd
{
    /// <summary>
    /// Sends jobs to an LPD port: as the printing library (004 LprWrapper) does, or command by
    /// command (RFC 1179) for what it never sends.
    /// </summary>
    internal static class LprClient
    {
        /// <summary>
        /// The job as 004's LprWrapper sends it: queue "lp", user and title in the control file.
        /// </summary>
        public static void Print(int port, string user, string title, string file)
        {
            var copy = new Copy
            {
                Device = new Device { Ip = "127.0.0.1" },
                User = new User { Credentials = new List<Credential> { new Credential(CredentialType.Login, user) } },
                Job = new Job { Title = title, DataFile = file }
            };
            LprWrapper.Print(copy, null, false, port);
        }

        public static NetworkStream Open(TcpClient client, string queue)
        {
            var stream = client.GetStream();
            Command(stream, "\x02" + queue + "\n");
            return stream;
        }

        public static void Command(Stream stream, string command)
        {
            var bytes = Encoding.ASCII.GetBytes(command);
            stream.Write(bytes, 0, bytes.Length);
            Assert.Equal(0, stream.ReadByte());
        }

        public static void File(Stream stream, char type, string name, byte[] content)
        {
            Command(stream, $"{type}{content.Length} {name}\n");
            stream.Write(content, 0, content.Length);
            stream.WriteByte(0);
            Assert.Equal(0, stream.ReadByte());
        }

        public static byte[] ControlFile(string host, string user, string title)
        {
            return Encoding.ASCII.GetBytes($"H{host}\nP{user}\nJ{title}\nldfA001{host}\nN{title}\n");
        }
    }
}
