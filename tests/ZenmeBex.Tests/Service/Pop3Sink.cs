/*
 * Serves a POP3 mailbox on a loopback port, one connection at a time on a background thread. The
 * message list is shared with test threads, and sessions and Count each touch it under the same
 * lock. Every received line is also queued in Commands, so a test can check what the client sent.
 * DELE only marks messages, and QUIT applies the marks, so a connection that drops without QUIT
 * deletes nothing.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using ZenmeBex.Tests.Lpd;

namespace ZenmeBex.Tests.Service
{
    /// <summary>
    /// A POP3 mailbox (RFC 1939) holding the given messages for one user; it records the
    /// commands it receives and removes the messages deleted in a session when the session quits.
    /// </summary>
    internal sealed class Pop3Sink : IDisposable
    {
        private readonly TcpListener _listener;
        private readonly List<string> _messages;
        private readonly string _user;
        private readonly string _password;

        public Pop3Sink(string user, string password, params string[] messages)
        {
            _user = user;
            _password = password;
            // Copies the messages given. POP3 message 1 is index 0.
            _messages = new List<string>(messages);
            Port = ServicesCollection.FreePort();
            _listener = new TcpListener(IPAddress.Loopback, Port);
            _listener.Start();
            new Thread(Listen) { IsBackground = true }.Start();
        }

        public int Port { get; }

        public BlockingCollection<string> Commands { get; } = new BlockingCollection<string>();

        public int Count
        {
            get { lock (_messages) { return _messages.Count; } }
        }

        public void Dispose()
        {
            _listener.Stop();
        }

        private void Listen()
        {
            try
            {
                while (true)
                {
                    using (var client = _listener.AcceptTcpClient())
                    {
                        Session(client.GetStream());
                    }
                }
            }
            catch (Exception e) when (e is SocketException || e is ObjectDisposedException || e is IOException || e is InvalidOperationException)
            {
                // Dispose stopped the listener.
            }
        }

        private void Session(Stream stream)
        {
            var reader = new StreamReader(stream, Encoding.ASCII);
            var writer = new StreamWriter(stream, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true };
            // Per-session set of zero-based indexes marked by DELE. Deleting the same message
            // twice keeps one mark.
            var deleted = new HashSet<int>();
            var loggedIn = false;
            writer.WriteLine("+OK POP3 test mailbox ready");
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                Commands.Add(line);
                var parts = line.Split(' ');
                var command = parts[0].ToUpperInvariant();
                // Each reply is built under the lock, so Count never sees a removal half done.
                lock (_messages)
                {
                    switch (command)
                    {
                        case "CAPA":
                            writer.WriteLine("+OK");
                            writer.WriteLine("USER");
                            writer.WriteLine(".");
                            break;
                        case "USER":
                            // Only the name is checked here. Login state is set by PASS alone.
                            writer.WriteLine(parts[1] == _user ? "+OK" : "-ERR unknown user");
                            break;
                        case "PASS":
                            loggedIn = parts.Length > 1 && parts[1] == _password;
                            writer.WriteLine(loggedIn ? "+OK logged in" : "-ERR wrong password");
                            break;
                        case "STAT":
                            // Replies with the message count and total size. Two messages of 300
                            // and 120 characters give "+OK 2 420", counted in characters.
                            writer.WriteLine(loggedIn ? $"+OK {_messages.Count} {Size()}" : "-ERR log in first");
                            break;
                        case "RETR":
                            var message = _messages[int.Parse(parts[1]) - 1];
                            writer.WriteLine("+OK");
                            // Line ends are normalised to LF, then each line goes out with CRLF
                            // and dot-stuffing, so ".x" is sent as "..x". A lone dot ends the
                            // reply.
                            foreach (var text in message.Replace("\r\n", "\n").Split('\n'))
                            {
                                writer.WriteLine(text.StartsWith(".") ? "." + text : text);
                            }
                            writer.WriteLine(".");
                            break;
                        case "DELE":
                            deleted.Add(int.Parse(parts[1]) - 1);
                            writer.WriteLine("+OK");
                            break;
                        case "QUIT":
                            // Removes from the highest index down so lower indexes stay valid.
                            // With marks on 0 and 2, index 2 goes first, then 0. Returning ends
                            // the session.
                            foreach (var index in new SortedSet<int>(deleted).Reverse())
                            {
                                _messages.RemoveAt(index);
                            }
                            writer.WriteLine("+OK bye");
                            return;
                        default:
                            writer.WriteLine("-ERR not served");
                            break;
                    }
                }
            }
        }

        private int Size()
        {
            var size = 0;
            _messages.ForEach(e => size += e.Length);
            return size;
        }
    }
}
