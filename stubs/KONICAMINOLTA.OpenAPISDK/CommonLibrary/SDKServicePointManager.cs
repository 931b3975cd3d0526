// Stand-in for the Konica Minolta OpenAPI SDK: the servers' shared listening ports and log settings.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;

namespace KONICAMINOLTA.OpenAPISDK.CommonLibrary.Facade
{
    public enum SDKLogLevel
    {
        Debug,
        Info,
        Warning,
        Error
    }

    /// <summary>
    /// Where and how much the SDK would log; the stand-in keeps the settings and writes no log.
    /// </summary>
    public class SDKLog
    {
        public string OutputDirectory { get; set; }

        public SDKLogLevel LogLevel { get; set; }
    }

    /// <summary>
    /// The servers of one port share one listener. The stand-in accepts a device's connection and
    /// closes it: it speaks no device protocol.
    /// </summary>
    public static class SDKServicePointManager
    {
        private static readonly IDictionary<int, TcpListener> Listeners = new Dictionary<int, TcpListener>();
        private static readonly IDictionary<int, int> Users = new Dictionary<int, int>();

        public static SDKLog Log { get; } = new SDKLog();

        internal static void Open(int port)
        {
            lock (Listeners)
            {
                if (!Listeners.ContainsKey(port))
                {
                    var listener = new TcpListener(IPAddress.Any, port);
                    listener.Start();
                    Listeners[port] = listener;
                    Users[port] = 0;
                    new System.Threading.Thread(() => Accept(listener)) { IsBackground = true }.Start();
                }
                Users[port]++;
            }
        }

        internal static void Close(int port)
        {
            lock (Listeners)
            {
                if (Listeners.ContainsKey(port) && --Users[port] == 0)
                {
                    Listeners[port].Stop();
                    Listeners.Remove(port);
                    Users.Remove(port);
                }
            }
        }

        private static void Accept(TcpListener listener)
        {
            try
            {
                while (true)
                {
                    listener.AcceptTcpClient().Close();
                }
            }
            catch (Exception e) when (e is SocketException || e is ObjectDisposedException || e is InvalidOperationException)
            {
                // Close stopped the listener (before the first accept, Mono says "Not listening").
            }
        }
    }

    /// <summary>
    /// What the auth, pull print and scan servers share: the port and certificate the devices
    /// connect to.
    /// </summary>
    public abstract class SDKServer
    {
        private bool _started;

        public bool Ssl { get; set; }

        public int Port { get; set; }

        public string CertificateFilePath { get; set; }

        public void StartService()
        {
            SDKServicePointManager.Open(Port);
            _started = true;
        }

        public void StopService()
        {
            if (_started)
            {
                SDKServicePointManager.Close(Port);
                _started = false;
            }
        }
    }
}
