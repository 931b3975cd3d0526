/*
 * Tests ClientListener's answer to a printing node. The helper plays the node over loopback TCP:
 * it sends Handshake, expects a Ping, answers with Ping, then reads the Allocation, whose Data
 * holds the decision. The decision comes from the shared CurrentDecision singleton, and the ask
 * callback is what the listener runs when it must ask. Because the singleton is shared state, the
 * class sits in the services collection, so xunit does not run it alongside that collection's
 * other tests.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Xunit;
using ZenmeBex.Client;
using ZenmeBex.InterOp;

namespace ZenmeBex.Tests.Client
{
    [Collection(ZenmeBex.Tests.Lpd.ServicesCollection.Name)]
    public class ClientListenerTests
    {
        private const string Devices = "10.0.0.5,Office;10.0.0.6,Hall";

        [Fact]
        public void ARememberedDecisionIsSentWithoutAsking()
        {
            var decision = CurrentDecision.Instance;
            decision.Remember = true;
            decision.Release = true;
            decision.Printer = new Printer { Ip = "10.0.0.5", Name = "Office" };

            // With Remember set, the answer is "1;" followed by the printer's IP, and ask is never
            // called; the throwing callback would fail the test if it were.
            Assert.Equal("1;10.0.0.5", AskAsThePrintingNode(() => throw new InvalidOperationException("asked")));
        }

        [Fact]
        public void HoldIsSentAsZero()
        {
            var decision = CurrentDecision.Instance;
            decision.Remember = false;
            decision.Release = true;

            // Remember is off, so the listener calls ask, which sets Release to false. The hold
            // answer is then just "0", with no printer.
            Assert.Equal("0", AskAsThePrintingNode(() => decision.Release = false));
        }

        /// <summary>
        /// Talks as 014's ClientTcp does: Handshake with the devices, Ping answered with the devices, until
        /// Allocation, whose data it returns.
        /// </summary>
        private static string AskAsThePrintingNode(Action ask)
        {
            // Binding to port 0 lets the system pick a free port. The probe listener is stopped
            // again so that ClientListener can bind the same port.
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            var port = ((IPEndPoint) free.LocalEndpoint).Port;
            free.Stop();
            var listener = new ClientListener(port, ask);
            listener.Start();
            try
            {
                using (var node = new TcpClient("127.0.0.1", port))
                {
                    var stream = node.GetStream();
                    var parser = new MessageParser(stream);
                    Send(stream, parser, PipeOperation.Handshake);

                    Assert.Equal(PipeOperation.Ping, parser.Read().Operation);
                    Send(stream, parser, PipeOperation.Ping);

                    var allocation = parser.Read();
                    Assert.Equal(PipeOperation.Allocation, allocation.Operation);
                    return allocation.Data;
                }
            }
            finally
            {
                // Stopping the listener in finally frees the port even when an assertion fails.
                listener.Stop();
            }
        }

        private static void Send(NetworkStream stream, MessageParser parser, PipeOperation operation)
        {
            // Every message the node sends, Handshake and Ping alike, carries the device list in
            // "ip,name;ip,name" form.
            var bytes = parser.CreateMessage(new PipeMessage { Operation = operation, Data = Devices });
            stream.Write(bytes, 0, bytes.Length);
        }
    }
}
