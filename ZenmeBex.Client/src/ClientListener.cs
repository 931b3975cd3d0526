using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using ZenmeBex.InterOp;

namespace ZenmeBex.Client
{
    /// <summary>
    /// Answers the printing node (014 ClientTcp) when its server is unavailable: the node sends Handshake
    /// with its devices ("ip,name;..."); unless the decision is remembered the user is asked; the node is
    /// pinged (it replies Ping with its devices, so it still waits) and gets Allocation "1;ip" to release
    /// the job on that printer, or "0" to hold it.
    /// </summary>
    public class ClientListener
    {
        private readonly TcpListener _listener;
        private readonly Action _ask;

        public ClientListener(int port, Action ask)
        {
            _listener = new TcpListener(IPAddress.Any, port);
            _ask = ask;
        }

        public void Start()
        {
            _listener.Start();
            new Thread(Listen) {IsBackground = true}.Start();
        }

        public void Stop()
        {
            _listener.Stop();
        }

        private void Listen()
        {
            try
            {
                // One node at a time: the user answers one question after the other.
                while (true)
                {
                    using (var client = _listener.AcceptTcpClient())
                    {
                        try
                        {
                            Answer(client.GetStream());
                        }
                        catch (Exception e)
                        {
                            Console.WriteLine("Error: {0}", e);
                        }
                    }
                }
            }
            catch (Exception e) when (e is SocketException || e is ObjectDisposedException || e is InvalidOperationException)
            {
                // Stop ends the waiting accept (Mono reports the closed socket as disposed); a Stop
                // before the first accept leaves the listener not listening.
            }
        }

        private void Answer(Stream stream)
        {
            var parser = new MessageParser(stream);
            var handshake = parser.Read();
            var d = CurrentDecision.Instance;
            d.Printers = handshake.Data.Split(new[] {';'}, StringSplitOptions.RemoveEmptyEntries)
                .Select(e => e.Split(new[] {','}, 2))
                .Select(e => new Printer {Ip = e[0], Name = e[1]})
                .ToList();
            if (!d.Remember)
            {
                _ask();
            }
            Send(stream, parser, new PipeMessage {Operation = PipeOperation.Ping});
            parser.Read();
            Send(stream, parser, new PipeMessage {Operation = PipeOperation.Allocation, Data = d.Release ? "1;" + d.Printer.Ip : "0"});
        }

        /// <summary>
        /// ClientTcp parses what one receive brings, so each message goes out in one write.
        /// </summary>
        private static void Send(Stream stream, MessageParser parser, PipeMessage message)
        {
            var bytes = parser.CreateMessage(message);
            stream.Write(bytes, 0, bytes.Length);
        }
    }
}
