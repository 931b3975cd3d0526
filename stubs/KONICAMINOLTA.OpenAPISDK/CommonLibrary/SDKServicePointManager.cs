// Stand-in for the Konica Minolta OpenAPI SDK: the servers' shared listening ports and log settings.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using Newtonsoft.Json;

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
    /// The servers of one port share one listener. The stand-in speaks no device protocol: a
    /// request is one line on a connection to the port, the server's class and event
    /// ("PullPrintServer.JobStart"), a space and the event's arguments as JSON (streams such as a
    /// card's data in base64; the device's address is the connection's unless given). The
    /// servers of that class raise the event, and the answer is one line: the arguments as the
    /// handlers left them, or {"Error": message}.
    /// </summary>
    public static class SDKServicePointManager
    {
        private static readonly IDictionary<int, TcpListener> Listeners = new Dictionary<int, TcpListener>();
        private static readonly IDictionary<int, List<SDKServer>> Servers = new Dictionary<int, List<SDKServer>>();
        private static readonly JsonSerializerSettings Settings = new JsonSerializerSettings { Converters = { new StreamConverter() } };

        public static SDKLog Log { get; } = new SDKLog();

        internal static void Open(SDKServer server)
        {
            lock (Listeners)
            {
                if (!Listeners.ContainsKey(server.Port))
                {
                    var listener = new TcpListener(IPAddress.Any, server.Port);
                    listener.Start();
                    Listeners[server.Port] = listener;
                    Servers[server.Port] = new List<SDKServer>();
                    new Thread(() => Accept(listener, server.Port)) { IsBackground = true }.Start();
                }
                Servers[server.Port].Add(server);
            }
        }

        internal static void Close(SDKServer server)
        {
            lock (Listeners)
            {
                if (Servers.ContainsKey(server.Port) && Servers[server.Port].Remove(server) && Servers[server.Port].Count == 0)
                {
                    Listeners[server.Port].Stop();
                    Listeners.Remove(server.Port);
                    Servers.Remove(server.Port);
                }
            }
        }

        private static void Accept(TcpListener listener, int port)
        {
            try
            {
                while (true)
                {
                    var client = listener.AcceptTcpClient();
                    ThreadPool.QueueUserWorkItem(e => Serve(client, port));
                }
            }
            catch (Exception e) when (e is SocketException || e is ObjectDisposedException || e is InvalidOperationException)
            {
                // Close stopped the listener (before the first accept, Mono says "Not listening").
            }
        }

        private static void Serve(TcpClient client, int port)
        {
            using (client)
            {
                try
                {
                    var stream = client.GetStream();
                    var request = new StreamReader(stream).ReadLine();
                    if (request != null)
                    {
                        new StreamWriter(stream) { AutoFlush = true }.WriteLine(Raise(request, ((IPEndPoint)client.Client.RemoteEndPoint).Address.ToString(), port));
                    }
                }
                catch (Exception e) when (e is IOException || e is SocketException)
                {
                    // The device closed the connection.
                }
            }
        }

        private static string Raise(string request, string ip, int port)
        {
            try
            {
                var name = request.Split(' ')[0].Split('.');
                SDKServer[] servers;
                lock (Listeners)
                {
                    servers = Servers[port].Where(e => e.GetType().Name == name[0]).ToArray();
                }
                var handler = servers.First().GetType().GetField(name[1], BindingFlags.Instance | BindingFlags.NonPublic);
                var args = (DevRequestEventArgs)JsonConvert.DeserializeObject(request.Substring(request.IndexOf(' ') + 1), handler.FieldType.GetGenericArguments()[0], Settings);
                args.IPAddress = args.IPAddress ?? ip;
                foreach (var server in servers)
                {
                    ((Delegate)handler.GetValue(server))?.DynamicInvoke(server, args);
                }
                return JsonConvert.SerializeObject(args, Settings);
            }
            catch (Exception e)
            {
                return JsonConvert.SerializeObject(new { Error = e.GetBaseException().Message });
            }
        }

        /// <summary>
        /// A stream as the base64 of its bytes.
        /// </summary>
        private class StreamConverter : JsonConverter
        {
            public override bool CanConvert(Type objectType)
            {
                return typeof(Stream).IsAssignableFrom(objectType);
            }

            public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
            {
                return reader.Value == null ? null : new MemoryStream(Convert.FromBase64String((string)reader.Value));
            }

            public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
            {
                var bytes = new MemoryStream();
                ((Stream)value).CopyTo(bytes);
                writer.WriteValue(bytes.ToArray());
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
            SDKServicePointManager.Open(this);
            _started = true;
        }

        public void StopService()
        {
            if (_started)
            {
                SDKServicePointManager.Close(this);
                _started = false;
            }
        }
    }
}
