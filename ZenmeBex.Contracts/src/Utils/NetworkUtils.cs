/*
 * Tests whether a TCP port accepts connections, waiting at most 300 ms.
 */
using System.Net.Sockets;

namespace ZenmeBex.Contracts.Utils
{
    public class NetworkUtils
    {
        public static bool HasPortEnabled(string ip, int port)
        {
            bool isOpen = false;

            using (var tcpClient = new TcpClient())
            {
                var iar = tcpClient.BeginConnect(ip, port, null, null);
                using (iar.AsyncWaitHandle)
                {
                    // A timeout leaves isOpen false, and disposing the client abandons the
                    // attempt. A refused connection surfaces from EndConnect and is caught, also
                    // giving false.
                    if (iar.AsyncWaitHandle.WaitOne(300, false))
                    {
                        try
                        {
                            tcpClient.EndConnect(iar);
                            isOpen = true;
                        }
                        catch
                        {
                            isOpen = false;
                        }
                    }
                }
            }

            return isOpen;
        }
    }
}
