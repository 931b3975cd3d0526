/*
 * Builds the database records and on-disk files a scan needs, runs the scan processor over them,
 * and provides two short-lived network servers a scan can deliver to. A test usually creates a
 * user, a device and a flow with its destinations through the repository helpers. It then writes a
 * job folder with XeroxScan, using Ids for the entries that tie the job to those records, and
 * calls Run with the returned descriptor path. Every folder lives under one temp root, which the
 * static constructor empties once per process. SmtpSink collects mail on the loopback port that
 * Config points at, and FtpServer starts an external FTP process on a free port.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Dao;
using ZenmeBex.ScanBackend;

namespace ZenmeBex.Tests.ScanBackend
{
    /// <summary>
    /// Sets up what a scan needs in the test database (user, device, flow with its destinations),
    /// writes the files a device leaves behind, and runs ScanProcessor the way 016's ScanPool does.
    /// </summary>
    internal static class ScanSupport
    {
        /// <summary>
        /// A tiny byte sequence with a PDF header and an end-of-file marker. XeroxScan writes these
        /// same bytes into every scanned file it creates.
        /// </summary>
        public static readonly byte[] Pdf = Encoding.ASCII.GetBytes("%PDF-1.4\n1 0 obj<<>>endobj\ntrailer<<>>\n%%EOF\n");

        /// <summary>
        /// The folders of one test run; the previous run's are removed first.
        /// </summary>
        private static readonly string Root = Path.Combine(Path.GetTempPath(), "zenmebex-scan-tests");

        /// <summary>
        /// Runs once, before the class is first used in the process, and after Root's initializer.
        /// Leftovers of earlier runs are therefore deleted before this run makes any folder, and
        /// the recursive delete removes nested job folders too.
        /// </summary>
        static ScanSupport()
        {
            if (Directory.Exists(Root))
            {
                Directory.Delete(Root, true);
            }
        }

        public static string NewDirectory(string name)
        {
            // An eight-hex-digit slice of a new GUID keeps folders with the same name apart. For
            // example, NewDirectory("store") gives "store-" followed by eight hex digits.
            var dir = Path.Combine(Root, name + "-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            // CreateDirectory also recreates Root on first use, since the static constructor only
            // deletes it.
            Directory.CreateDirectory(dir);
            return dir;
        }

        public static User NewUser(ZenmeBexDbContext context, string login, string email = null)
        {
            var user = new User { Name = login, Surname = "Scanner", Department = context.Departments.Find(1L), UpdatedAt = DateTime.Now };
            // The login credential gets a six-hex-digit suffix, so repeated calls with the same
            // login store distinct values. Name keeps the plain login.
            user.Credentials.Add(new Credential(CredentialType.Login, login + Guid.NewGuid().ToString("N").Substring(0, 6)));
            if (email != null)
            {
                user.Credentials.Add(new Credential(CredentialType.Email, email));
            }
            new UserRepository(context).Update(user);
            return user;
        }

        public static Device NewDevice(ZenmeBexDbContext context, string ip)
        {
            var device = new Device { Name = "MFP " + ip, Ip = ip, Vendor = Vendors.Xerox, Location = "Office" };
            new DeviceRepository(context).Update(device);
            return device;
        }

        public static Destination Folder(string path)
        {
            // Nothing is saved here. The folder path travels as serialized FolderConfiguration
            // JSON in ConnectionString, and the name uses only the last path segment.
            return new Destination { Name = "Folder " + Path.GetFileName(path), Type = DestinationTypes.Folder, ConnectionString = JsonConvert.SerializeObject(new FolderConfiguration { Path = path }) };
        }

        public static ScanFlow NewFlow(ZenmeBexDbContext context, OutputSettings output, Destination destination, params SecondaryDestination[] secondaries)
        {
            // Output settings are stored as JSON text in OutputJson. The random suffix keeps flow
            // names distinct across tests.
            var flow = new ScanFlow { Name = "Flow " + Guid.NewGuid().ToString("N").Substring(0, 6), Enabled = true, OutputJson = JsonConvert.SerializeObject(output), Destination = destination };
            // A flow carries the five system scan settings (resolution, sides, ...) as 016 makes it.
            foreach (var parameter in context.ScanParameters.Where(e => e.System).ToList())
            {
                // Each configuration starts from the parameter's own default and points back to
                // the flow. The ToList above materialises the query before the loop changes the
                // flow.
                flow.ScanParameters.Add(new ScanParameterConfiguration { Flow = flow, Parameter = parameter, DefaultValue = parameter.DefaultValue });
            }
            foreach (var secondary in secondaries)
            {
                // Secondary destinations are added in the order given. With none passed, the flow
                // has only its primary Destination.
                flow.Destinations.Add(secondary);
            }
            new ScanFlowRepository(context).Update(flow);
            return flow;
        }

        public static OutputSettings PdfOutput(string filename = null, MetadataTypes metadata = MetadataTypes.None)
        {
            return new OutputSettings { Format = Format.Pdf, Filename = filename, Metadata = metadata };
        }

        /// <summary>
        /// A Xerox job folder: the ".xst" descriptor (entries as the device writes them) and the
        /// scanned files.
        /// </summary>
        public static string XeroxScan(IDictionary<string, string> entries, params string[] files)
        {
            var dir = NewDirectory("xerox");
            var xst = new StringBuilder();
            xst.AppendLine("[service xrx_svc_general]").AppendLine("{").AppendLine("}");
            xst.AppendLine("[description xrx_dscrpt_metadata]").AppendLine("{");
            var i = 0;
            foreach (var entry in entries)
            {
                // Entries are numbered from zero in the dictionary's enumeration order, so two
                // pairs give entry_0 and entry_1. The doubled braces in the interpolated string
                // emit one literal brace.
                xst.AppendLine($"    entry_{i++}{{");
                xst.AppendLine($"        string MetaDataFieldName = \"{entry.Key}\";");
                xst.AppendLine($"        string MetaDataValue = \"{entry.Value}\";");
                xst.AppendLine("    }");
            }
            xst.AppendLine("}");
            // The returned path is the descriptor file, not its folder. The scanned files sit
            // beside it, so Path.GetDirectoryName of the result leads to them.
            var path = Path.Combine(dir, "odScan.xst");
            File.WriteAllText(path, xst.ToString());
            foreach (var file in files)
            {
                File.WriteAllBytes(Path.Combine(dir, file), Pdf);
            }
            return path;
        }

        public static Dictionary<string, string> Ids(User user, Device device, ScanFlow flow, params string[] keyValues)
        {
            var result = new Dictionary<string, string> { { "userID", user.Id.ToString() }, { "deviceID", device.Id.ToString() }, { "flowID", flow.Id.ToString() } };
            // Reads keyValues as key, value pairs. Because the indexer replaces existing keys, a
            // pair can override an id: Ids(u, d, f, "flowID", "9") sets flowID to "9". With an odd
            // count the last key is dropped.
            for (var i = 0; i + 1 < keyValues.Length; i += 2)
            {
                result[keyValues[i]] = keyValues[i + 1];
            }
            return result;
        }

        public static Config Config(SmtpSink smtp = null)
        {
            var config = new Config();
            if (smtp != null)
            {
                // The server and port match where SmtpSink listens, so every mail the processor
                // sends lands in that sink.
                config.Mail.Server = "127.0.0.1";
                config.Mail.Port = smtp.Port;
                config.Mail.Sender = "zenmebex@example.test";
                config.Mail.AdminEmail = "admin@example.test";
            }
            return config;
        }

        /// <summary>
        /// Runs one scan as 016's ScanPool does: one context for all repositories, the store
        /// (Scan2ZenmeBex) folder as base directory.
        /// </summary>
        public static void Run(string path, Config config, string store = null)
        {
            using (var db = new ZenmeBexDbContext())
            {
                // All repositories share this one context, so the processor reads the records the
                // helpers above stored.
                var auth = new AuthenticationService(new UserRepository(db), new CredentialRepository(db), config);
                // Without a store folder, each run gets a new empty one. Pass a folder to inspect
                // what the processor left in it.
                var processor = new ScanProcessor(config, store ?? NewDirectory("store"), auth, new ScanFlowRepository(db),
                    new ScanParameterRepository(db), new DeviceRepository(db), new Scan2ZenmeBexRepository(db),
                    new ClusterNode { Hostname = "node", Ip = "127.0.0.1", LastAction = DateTime.Now, Active = true });
                processor.Run(path, false);
            }
        }

        public static string[] Names(string dir)
        {
            // Lists bare file names, not subfolders, sorted so tests can compare them with a fixed
            // array. A missing folder gives an empty array.
            return Directory.Exists(dir) ? Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(e => e).ToArray() : new string[0];
        }

        public static int FreePort()
        {
            // Port 0 lets the system choose a free loopback port. The listener is stopped at once
            // so the caller can bind that port itself.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }

    /// <summary>
    /// A minimal SMTP server on 127.0.0.1 that keeps each message it is given (headers and body as
    /// sent).
    /// </summary>
    internal class SmtpSink : IDisposable
    {
        private readonly TcpListener _listener;
        private readonly Thread _thread;
        /// <summary>
        /// The serving thread adds to this list while test threads read it, so every access locks
        /// it.
        /// </summary>
        private readonly List<string> _messages = new List<string>();

        public int Port { get; }

        public SmtpSink()
        {
            _listener = new TcpListener(IPAddress.Loopback, 0);
            _listener.Start();
            Port = ((IPEndPoint)_listener.LocalEndpoint).Port;
            // A background thread, so a sink that is never disposed does not keep the test process
            // running. It serves one client at a time.
            _thread = new Thread(Serve) { IsBackground = true };
            _thread.Start();
        }

        public IList<string> Messages
        {
            // Returns a copy taken under the lock, so callers can enumerate it while the server
            // keeps adding.
            get { lock (_messages) return _messages.ToList(); }
        }

        private void Serve()
        {
            try
            {
                while (true)
                {
                    using (var client = _listener.AcceptTcpClient())
                    using (var stream = client.GetStream())
                    using (var reader = new StreamReader(stream, Encoding.ASCII))
                    using (var writer = new StreamWriter(stream, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true })
                    {
                        writer.WriteLine("220 sink ready");
                        string line;
                        while ((line = reader.ReadLine()) != null)
                        {
                            // Commands are compared in upper case. Anything but DATA and QUIT,
                            // such as HELO, MAIL FROM or RCPT TO, just gets 250.
                            var command = line.ToUpperInvariant();
                            if (command.StartsWith("DATA"))
                            {
                                writer.WriteLine("354 go on");
                                var data = new StringBuilder();
                                // Reads until a lone dot and undoes dot-stuffing, so "..x" is
                                // stored as ".x". Lines are kept with Environment.NewLine endings
                                // rather than CRLF.
                                while ((line = reader.ReadLine()) != null && line != ".")
                                {
                                    data.AppendLine(line.StartsWith("..") ? line.Substring(1) : line);
                                }
                                lock (_messages) _messages.Add(data.ToString());
                                writer.WriteLine("250 kept");
                            }
                            else if (command.StartsWith("QUIT"))
                            {
                                writer.WriteLine("221 bye");
                                // Leaving the read loop closes this connection through the using
                                // blocks, and the outer loop accepts the next client.
                                break;
                            }
                            else
                            {
                                writer.WriteLine("250 ok");
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // The listener was stopped.
            }
        }

        public void Dispose()
        {
            // The blocked AcceptTcpClient then throws, which ends the serving thread through the
            // catch.
            _listener.Stop();
        }
    }

    /// <summary>
    /// Debian's FTP server (python3-pyftpdlib) on a free port of 127.0.0.1, writable by user "u"
    /// with password "p", serving a new folder.
    /// </summary>
    internal class FtpServer : IDisposable
    {
        private readonly Process _process;

        public int Port { get; }

        public string Root { get; }

        public FtpServer()
        {
            Root = ScanSupport.NewDirectory("ftp");
            Port = ScanSupport.FreePort();
            // Starts the Python FTP server module on loopback with the chosen port, write access,
            // the new folder as its root, and the user and password in its arguments.
            _process = Process.Start(new ProcessStartInfo("/usr/bin/python3", $"-m pyftpdlib -i 127.0.0.1 -p {Port} -w -d {Root} -u u -P p")
            {
                UseShellExecute = false,
                RedirectStandardError = true,
                RedirectStandardOutput = true
            });
            // Empty handlers plus asynchronous reads drain the redirected output, so the child
            // never stalls on a full pipe.
            _process.ErrorDataReceived += (s, e) => { };
            _process.OutputDataReceived += (s, e) => { };
            _process.BeginErrorReadLine();
            _process.BeginOutputReadLine();
            // Polls up to 100 times with 100 ms pauses, about ten seconds, until a TCP connect
            // succeeds. The probe connection is closed at once and the constructor returns.
            for (var i = 0; i < 100; i++)
            {
                try
                {
                    using (new TcpClient("127.0.0.1", Port))
                    {
                        return;
                    }
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
            throw new InvalidOperationException("The FTP server did not start (python3-pyftpdlib installed?).");
        }

        public void Dispose()
        {
            // Kills the process only while it still runs, then waits, so it has exited before the
            // next test starts a server.
            if (!_process.HasExited)
            {
                _process.Kill();
            }
            _process.WaitForExit();
        }
    }
}
