using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using NLog;
using ZenmeBex.Contracts;
using ZenmeBex.KonicaMinolta.DataLoader;

namespace ZenmeBex.Service
{
    /// <summary>
    /// NCR processing - saving of card numbers from local ports
    /// </summary>
    internal class NetworkCardReaderService
    {
        public bool Running { get; set; }
        public IDataProvider Provider { get;set; }
        private readonly ManualResetEvent _tcpClientConnected = new ManualResetEvent(false);
        private Logger _log = LogManager.GetCurrentClassLogger();

        public NetworkCardReaderService(IDataProvider provider)
        {
            Provider = provider;
        }


        /// <summary>
        /// Starts listening for NCR requests
        /// </summary>
        public void Start()
        {
            Running = true;
            var listener = new TcpListener(IPAddress.Any, 14263);
            listener.Start();
            while (Running)
            {
                DoBeginAcceptTcpClient(listener);
            }

            listener.Stop();
        }

        /// <summary>
        /// Stops NCR listening
        /// </summary>
        public void Stop()
        {
            Running = false;
            _tcpClientConnected.Set();
        }

        // Accept Asynchronous client requests
        private void DoBeginAcceptTcpClient(TcpListener listener)
        {
            _tcpClientConnected.Reset();

            // Start to listen for connections from a client.
            _log.Trace("NCR: Waiting for a connection...");

            // Accept the connection. 
            // BeginAcceptTcpClient() creates the accepted client.
            listener.BeginAcceptTcpClient(
                DoAcceptTcpClientCallback,
                listener);

            // Wait for the connection
            _tcpClientConnected.WaitOne();
        }

        // Process the client connection.
        private void DoAcceptTcpClientCallback(IAsyncResult ar)
        {
            // The accept loop goes on to the next connection while this one is read.
            _tcpClientConnected.Set();
            try
            {

                // Get the listener that handles the client request.
                var listener = ((TcpListener) ar.AsyncState);

                // End the operation and read the data sent by the client.
                using (var client = listener.EndAcceptTcpClient(ar))
                {
                    using (var networkStreamReader = client.GetStream())
                    {
                        int i;
                        var bytes = new Byte[256];

                        // Loop to receive all the data sent by the client. 
                        var data = new StringBuilder();
                        while ((i = networkStreamReader.Read(bytes, 0, bytes.Length)) != 0)
                        {
                            data.Append(Encoding.ASCII.GetString(bytes, 0, i));
                            
                        }
                        string ip = ((IPEndPoint)client.Client.RemoteEndPoint).Address.ToString();
                        _log.Debug("Received card number: {0} from IP: {1}", data, ip);

                        var credentials = new Dictionary<string, string>
                        {
                            {"Card", data.ToString()},
                            {"PrintAll", "True"},
                            {"Ip", ip}
                        };
                        var user = Provider.Authenticate(credentials);
                        if (user != null)
                        {
                            _log.Info("Starting print all for user: {0}", user.UserName);
                        }

                    }
                }

                _log.Trace("NCR: Client connected completed");
            }
            catch (Exception e)
            {
                _log.Warn("Error during NCR processing", e);
            }
           
        }

    }
}
