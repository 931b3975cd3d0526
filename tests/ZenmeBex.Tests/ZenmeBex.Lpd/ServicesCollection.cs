using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace ZenmeBex.Tests.Lpd
{
    /// <summary>
    /// Tests that run the LPD daemon (one per process), the services with their fixed ports
    /// (14262 client, 14263 card reader, 14267 Konica Minolta, 9100 JetDirect) or the tray client's
    /// decision (one per process) run one after the other.
    /// </summary>
    [CollectionDefinition(Name)]
    public class ServicesCollection
    {
        public const string Name = "Services";

        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public static bool Listens(int port)
        {
            try
            {
                using (new TcpClient("127.0.0.1", port))
                {
                    return true;
                }
            }
            catch (SocketException)
            {
                return false;
            }
        }

        /// <summary>
        /// Waits until the port is (or is no longer) listened on.
        /// </summary>
        public static bool WaitFor(int port, bool listening, int seconds = 10)
        {
            var until = DateTime.Now.AddSeconds(seconds);
            while (Listens(port) != listening)
            {
                if (DateTime.Now > until)
                {
                    return false;
                }
                Thread.Sleep(100);
            }
            return true;
        }
    }
}
