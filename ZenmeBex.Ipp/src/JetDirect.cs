/*
 * Sends a copy's job to a printer over one TCP connection. PjlChanger.Prepare chooses the file,
 * and its bytes go to the socket unchanged. A temporary file is deleted even if sending fails.
 */
using System.IO;
using System.Net.Sockets;
using NLog;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Ipp
{
    /// <summary>
    /// Raw printing: the job's bytes are sent as they are to the printer's port 9100.
    /// </summary>
    public static class JetDirect
    {
        private const int RawPort = 9100;
        private static readonly Logger _log = LogManager.GetCurrentClassLogger();

        public static void Print(Copy copy, PrintOptions options, bool enableChanger = true, int port = RawPort)
        {
            var filename = PjlChanger.Prepare(copy, options, enableChanger);
            try
            {
                using (var client = new TcpClient(copy.Device.Ip, port))
                using (var stream = client.GetStream())
                using (var file = File.OpenRead(filename))
                {
                    file.CopyTo(stream);
                    // Closing the send side marks the end of the job for the printer before the
                    // connection closes.
                    client.Client.Shutdown(SocketShutdown.Send);
                }
                _log.Info("Job {0} sent to {1}:{2}.", copy.Job.Title, copy.Device.Ip, port);
            }
            finally
            {
                // The job's own data file, returned when Prepare changed nothing, is never
                // deleted.
                if (filename != copy.Job.DataFile)
                {
                    File.Delete(filename);
                }
            }
        }
    }
}
