/*
 * Runs an RFC 1179 line printer daemon as a single instance. run accepts connections in a loop and
 * serves each one on its own background thread. Serve reads one command and hands "receive a
 * printer job" (byte 2) to ReceiveJob. ReceiveJob keeps the control file in memory and writes data
 * files to the spool directory until the client closes the connection. A job with a control file
 * and at least one data file is queued with its first data file, and every other data file is
 * deleted. Stop ends the loop by closing the shared listener.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using NLog;
using ZenmeBex.Lpd.Common;
using ZenmeBex.Lpd.Queue;
using ZenmeBex.Lpd.Thread;

namespace ZenmeBex.Lpd
{
    /// <summary>
    /// The line printer daemon (RFC 1179). It serves "receive a printer job": the control file and
    /// the data file of a job are stored, and once the client closes the connection the job is put
    /// on its queue.
    /// </summary>
    public class Lpd : Runnable
    {
        /// <summary>
        /// Single bytes sent back to the client: zero accepts a command or file, and one refuses
        /// it.
        /// </summary>
        private const byte Acknowledge = 0;
        private const byte Refuse = 1;
        /// <summary>
        /// Files are copied in chunks of at most this many bytes.
        /// </summary>
        private const int BufferLength = 65536;

        private static readonly Lpd Instance = new Lpd();

        private readonly Logger _log = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Shared by run and Stop. Stop sets it to null before closing it, which is how run tells a
        /// requested stop from a failure.
        /// </summary>
        private TcpListener _listener;

        public LpdConfiguration LpdConfig { get; set; }

        private Lpd()
        {
        }

        public static Lpd getInstance()
        {
            return Instance;
        }

        /// <summary>
        /// Where received data files are kept until the handler takes them.
        /// </summary>
        private static string SpoolDir()
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "lpd");
        }

        public void run()
        {
            // Without a configuration the defaults apply.
            var config = LpdConfig ?? LpdConfiguration.Default;
            // An empty IP listens on every local interface.
            var address = string.IsNullOrEmpty(config.Ip) ? IPAddress.Any : IPAddress.Parse(config.Ip);
            var listener = _listener = new TcpListener(address, config.Port);
            try
            {
                Directory.CreateDirectory(SpoolDir());
                listener.Start();
                _log.Info("LPD server listening on {0}:{1}", address, config.Port);
                while (true)
                {
                    // Each client gets its own background thread, so a slow client doesn't hold up
                    // accepting, and these threads don't keep the process alive.
                    var client = listener.AcceptTcpClient();
                    new System.Threading.Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }
            catch (Exception e) when (_listener != listener || e is System.Threading.ThreadAbortException)
            {
                // Reached when Stop replaced _listener before the accept failed, or when the
                // thread is aborted. Any other exception is logged as a failure below.
                _log.Info("LPD server on {0}:{1} stopped.", address, config.Port);
            }
            catch (Exception e)
            {
                _log.Error(e, "LPD server on {0}:{1} failed.", address, config.Port);
            }
        }

        /// <summary>
        /// Closes the listener; jobs being received go on to their end.
        /// </summary>
        public void Stop()
        {
            // Clearing _listener first makes run's exception filter see a different listener and
            // log a stop instead of an error.
            var listener = _listener;
            _listener = null;
            listener?.Stop();
        }

        /// <summary>
        /// Serves one command per connection. For example, the line made of byte 2 followed by "lp"
        /// is command 2 for the queue "lp".
        /// </summary>
        private void Serve(TcpClient client)
        {
            using (client)
            using (var stream = client.GetStream())
            {
                try
                {
                    var command = ReadLine(stream);
                    if (string.IsNullOrEmpty(command))
                    {
                        return;
                    }
                    // Operands are split on spaces and tabs; the first is the queue, which is
                    // empty when there is none.
                    var operands = command.Substring(1).Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                    var queue = operands.Length > 0 ? operands[0] : string.Empty;
                    // Only command 2 is served. Any other command is logged, and the connection
                    // closes without a reply.
                    if (command[0] == 2)
                    {
                        ReceiveJob(stream, queue, ((IPEndPoint)client.Client.RemoteEndPoint).Address.ToString());
                    }
                    else
                    {
                        _log.Warn("LPD command {0} for queue {1} is not served.", (int)command[0], queue);
                    }
                }
                catch (Exception e)
                {
                    _log.Error(e, "Error during LPD request.");
                }
            }
        }

        /// <summary>
        /// Subcommands of "receive a printer job" (RFC 1179, 6.1 to 6.3): 1 aborts the job, 2 sends
        /// the control file, 3 a data file, each as "count name" followed by count bytes and a zero
        /// byte.
        /// </summary>
        private void ReceiveJob(Stream stream, string queue, string sourceIp)
        {
            // With no default queue the job is refused before any file is read.
            if (Queues.getInstance().DefaultQueue == null)
            {
                stream.WriteByte(Refuse);
                return;
            }
            stream.WriteByte(Acknowledge);

            ControlFile control = null;
            var data = new List<DataFile>();
            string subcommand;
            try
            {
                // Subcommands repeat until the client closes the connection, which makes ReadLine
                // return null.
                while ((subcommand = ReadLine(stream)) != null)
                {
                    // Splits into the count and the name at the first space only. For example,
                    // "\x03" followed by "1234 dfA001host" gives the count 1234 and the name
                    // dfA001host.
                    var operands = subcommand.Substring(1).Split(new[] { ' ' }, 2);
                    switch (subcommand.Length > 0 ? subcommand[0] : 0)
                    {
                        // Abort drops the control file and deletes the data files received so far,
                        // so the job starts over.
                        case 1:
                            control = null;
                            data.ForEach(e => File.Delete(e.Filename));
                            data.Clear();
                            stream.WriteByte(Acknowledge);
                            break;
                        case 2:
                            // The client is acknowledged once before the file is sent and once
                            // after it has been read.
                            stream.WriteByte(Acknowledge);
                            using (var contents = new MemoryStream())
                            {
                                ReadFile(stream, long.Parse(operands[0]), contents);
                                control = new ControlFile(operands[1], Encoding.UTF8.GetString(contents.ToArray()));
                            }
                            stream.WriteByte(Acknowledge);
                            break;
                        case 3:
                            stream.WriteByte(Acknowledge);
                            // A timestamp plus a GUID (32 hex digits) keeps names unique across
                            // concurrent connections.
                            var filename = Path.Combine(SpoolDir(), string.Format("{0:yyyyMMddHHmmss}-{1:N}", DateTime.Now, Guid.NewGuid()));
                            try
                            {
                                using (var file = File.Create(filename))
                                {
                                    ReadFile(stream, long.Parse(operands[0]), file);
                                }
                            }
                            catch
                            {
                                // A partly written file is removed before the error goes on to the
                                // outer handler.
                                File.Delete(filename);
                                throw;
                            }
                            // The data file reads its language from the received bytes.
                            data.Add(new DataFile(operands[1], filename));
                            stream.WriteByte(Acknowledge);
                            break;
                        default:
                            stream.WriteByte(Refuse);
                            break;
                    }
                }
            }
            catch
            {
                // On any failure the stored data files are deleted before rethrowing; the control
                // file lives only in memory.
                data.ForEach(e => File.Delete(e.Filename));
                throw;
            }

            // A job needs both a control file and a data file; otherwise nothing is queued.
            if (control != null && data.Count > 0)
            {
                var job = new PrintJob
                {
                    ControlFile = control,
                    DataFile = data[0],
                    Owner = control.ControlFileCommands.UserName,
                    Name = control.ControlFileCommands.Title,
                    Queue = queue,
                    SourceIp = sourceIp
                };
                Queues.getInstance().addJob(job);
                // The queued file is taken out of the list so the cleanup below doesn't delete it.
                // For example, with three data files the first is queued and two are deleted.
                data.RemoveAt(0);
            }
            data.ForEach(e => File.Delete(e.Filename));
        }

        /// <summary>
        /// Copies count bytes of a file, then reads the zero byte that ends it.
        /// </summary>
        private static void ReadFile(Stream stream, long count, Stream destination)
        {
            var buffer = new byte[BufferLength];
            while (count > 0)
            {
                // Reads at most count bytes, so the terminating zero byte isn't taken as data. For
                // example, a count of 70000 is read as 65536 bytes, then 4464.
                var read = stream.Read(buffer, 0, (int)Math.Min(buffer.Length, count));
                if (read <= 0)
                {
                    throw new EndOfStreamException("The LPD client closed the connection within a file.");
                }
                destination.Write(buffer, 0, read);
                count -= read;
            }
            // The terminating byte is read and discarded without being checked.
            stream.ReadByte();
        }

        /// <summary>
        /// Reads a command up to its line feed; null once the client has closed the connection.
        /// </summary>
        private static string ReadLine(Stream stream)
        {
            var line = new List<byte>();
            int b;
            // Reads byte by byte so nothing after the line feed is consumed, which ReadFile
            // depends on.
            while ((b = stream.ReadByte()) != -1 && b != '\n')
            {
                line.Add((byte)b);
            }
            // A partial last line is still returned; null comes only when nothing was read.
            if (b == -1 && line.Count == 0)
            {
                return null;
            }
            return Encoding.UTF8.GetString(line.ToArray());
        }
    }
}
