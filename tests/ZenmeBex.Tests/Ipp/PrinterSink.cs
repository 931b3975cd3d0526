/*
 * Stands in for a printer's port so print tests can capture what a client sends. A factory starts
 * a TcpListener on a free loopback port and starts one pool-thread task that accepts a single
 * connection. That task either collects the raw stream until the client closes it, or runs LPR: it
 * acknowledges the queue command, then reads each subcommand line and its announced number of
 * bytes. The test reads the result from the Raw or Lpr task, whichever the factory started.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace ZenmeBex.Tests.Ipp
{
    /// <summary>
    /// A local stand-in for a printer's port: it accepts one connection and records what arrives,
    /// either the raw bytes (port 9100) or the LPR commands with their files (RFC 1179), answering
    /// each LPR command with the given acknowledgement.
    /// </summary>
    internal sealed class PrinterSink : IDisposable
    {
        /// <summary>
        /// Port 0 makes the system choose a free port; Port reads it back after Start.
        /// </summary>
        private readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);

        private PrinterSink()
        {
            _listener.Start();
            Port = ((IPEndPoint)_listener.LocalEndpoint).Port;
        }

        public int Port { get; }

        public Task<byte[]> Raw { get; private set; }

        public Task<List<LprPart>> Lpr { get; private set; }

        public static PrinterSink ForRaw()
        {
            var sink = new PrinterSink();
            // The receive starts at once; a test sends the job first and awaits Raw afterwards.
            sink.Raw = Task.Run(() => sink.ReceiveRaw());
            return sink;
        }

        /// <summary>
        /// A nonzero answer refuses the queue command and ends the session after it.
        /// </summary>
        public static PrinterSink ForLpr(byte answer = 0)
        {
            var sink = new PrinterSink();
            sink.Lpr = Task.Run(() => sink.ReceiveLpr(answer));
            return sink;
        }

        private byte[] ReceiveRaw()
        {
            using (var client = _listener.AcceptTcpClient())
            using (var stream = client.GetStream())
            using (var data = new MemoryStream())
            {
                // Copies until the client closes its side of the connection, so the task completes
                // only after the sender closes.
                stream.CopyTo(data);
                return data.ToArray();
            }
        }

        private List<LprPart> ReceiveLpr(byte answer)
        {
            var parts = new List<LprPart>();
            using (var client = _listener.AcceptTcpClient())
            using (var stream = client.GetStream())
            {
                // The first line names the queue; it is kept as a part without data.
                var queue = ReadLine(stream);
                parts.Add(new LprPart(queue, null));
                stream.WriteByte(answer);
                if (answer != 0)
                {
                    return parts;
                }
                string command;
                while ((command = ReadLine(stream)) != null)
                {
                    // The command is acknowledged before the file bytes are read, and acknowledged
                    // again after them.
                    stream.WriteByte(0);
                    var count = int.Parse(command.Substring(1).Split(' ')[0]);
                    var data = new byte[count + 1];
                    var read = 0;
                    // Read can return fewer bytes than asked for, so it is repeated until the
                    // buffer is full.
                    while (read < data.Length)
                    {
                        read += stream.Read(data, read, data.Length - read);
                    }
                    stream.WriteByte(0);
                    parts.Add(new LprPart(command, data));
                }
            }
            return parts;
        }

        /// <summary>
        /// Reads single bytes up to a line feed, which is dropped, and turns each byte into one
        /// character. Null comes back only when the stream has ended with nothing read, so a last
        /// line without a line feed is still returned.
        /// </summary>
        private static string ReadLine(Stream stream)
        {
            var line = new StringBuilder();
            int value;
            while ((value = stream.ReadByte()) != -1 && value != '\n')
            {
                line.Append((char)value);
            }
            return value == -1 && line.Length == 0 ? null : line.ToString();
        }

        public void Dispose()
        {
            // Stopping the listener releases the port.
            _listener.Stop();
        }
    }

    /// <summary>
    /// One LPR command line and the bytes sent after it (with the closing zero byte).
    /// </summary>
    internal sealed class LprPart
    {
        public LprPart(string command, byte[] data)
        {
            Command = command;
            Data = data;
        }

        public string Command { get; }

        public byte[] Data { get; }
    }
}
