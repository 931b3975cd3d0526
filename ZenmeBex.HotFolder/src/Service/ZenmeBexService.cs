/*
 * Windows service that connects the ZenmeBex components around one shared ZenmeBexProvider.
 * OnStart reads settings and picks the server URL. It then creates the hot-folder watcher, LPD
 * server, email watcher, report and scheduler executors, the optional WebDAV server, the network
 * card reader and the print, authentication and scan services, and wires their events to shared
 * state. That state is a per-MAC map of current users, a per-MAC map of the user before the last
 * logout, and a per-IP device cache. OnStop calls Stop on each of these that exists, except the
 * email watcher and the report executor.
 */
using System;
using System.Collections.Generic;
using WebDAVSharp.Server;
using WebDAVSharp.Server.MethodHandlers;
using WebDAVSharp.Server.Stores;
using WebDAVSharp.Server.Stores.DiskStore;
using KONICAMINOLTA.OpenAPISDK.CommonLibrary.Facade;
using Common.Logging.Configuration;
using Common.Logging.NLog;
using System.IO;
using System.ServiceProcess;
using System.Timers;
using NLog;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.KonicaMinolta;
using ZenmeBex.KonicaMinolta.Base;
using ZenmeBex.Lpd.Util;
using Timer = System.Timers.Timer;
using System.Threading.Tasks;

namespace ZenmeBex.Service
{
    public class ZenmeBexService : ServiceBase
    {
        // ReSharper disable InconsistentNaming
        private readonly Logger _log = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Current user per device MAC; a null value means the device's user has logged out.
        /// </summary>
        private readonly IDictionary<string, User> _users = new Dictionary<string, User>();
        /// <summary>
        /// The user who was logged in on a MAC before its last logout, kept so that
        /// RevertLoggedUser can restore them.
        /// </summary>
        private readonly IDictionary<string, User> _lastUsers = new Dictionary<string, User>();
        private readonly IDictionary<string, Device> _devices = new Dictionary<string, Device>();

        private HotFolderWatcher _hotFolder;
        private LpdServer _lpdServer;
        private PrintService _print;
        private AuthenticationService _auth;
        private ScanService _scan;

        private EmailWatcher _emailWatcher;
        private AutomaticReportExecutor _autoReportExecutor;
        private SchedulerExecutor _schedulerExecutor;
        private WebDavServer _webdav;
        private NetworkCardReaderService _networkCardReader;

        private ZenmeBexProvider _provider;
        private ServiceConfig _config;
        private System.ComponentModel.IContainer components;
        // ReSharper restore InconsistentNaming

        /// <summary>
        /// ZenmeBex main service. Connects LPD queues server with ZenmeBex appliance and KM API.
        /// </summary>
        public ZenmeBexService()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initializes all components and configurations to make everything work in the right way.
        /// </summary>
        /// <param name="args">optional arguments. 1. address configured by zenmebex server</param>
        protected override void OnStart(string[] args)
        {
            _config = LoadConfig();
            // A first command-line argument overrides zenmebex.url; the localhost default applies
            // only when neither is given.
            if (args.Length != 0)
            {
                _config.ZenmeBexUrl = args[0];
            }
            else if (string.IsNullOrEmpty(_config.ZenmeBexUrl))
            {
                _config.ZenmeBexUrl = "https://localhost:14266";
            }

            _log.Info("Starting ZenmeBex Service v{0} ({1:yyyyMMdd}) ... connecting to: {2}", VersionInfo.ToString(), VersionInfo.ReleaseDate, _config.ZenmeBexUrl);

            // This single provider instance is shared by every component created below.
            _provider = new ZenmeBexProvider(_config.ZenmeBexUrl);
            _hotFolder = new HotFolderWatcher(_provider);
            _lpdServer = new LpdServer(_provider);
            _emailWatcher = new EmailWatcher(_provider);
            _autoReportExecutor = new AutomaticReportExecutor(_provider);
            _schedulerExecutor = new SchedulerExecutor(_provider);
            // Must run after LoadConfig, which supplies the WebDAV settings; its result, null when
            // WebDAV is disabled, is handed to the scan service below.
            WebDavConfig webDavConfig = InitWebDav(_provider);
            _networkCardReader = new NetworkCardReaderService(_provider);

            var cert = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "zenmebex.p12");
            _log.Info("Certificate path: {0}", cert);

            // The device services use the zenmebex.p12 certificate from the base directory, SSL on
            // a fixed port and the minolta.compression flag.
            var kmconfig = new KmConfiguration { Certificate = cert, Port = 14267, Ssl = true, CompactPdf = _config.CompactPdf };
            var localization = new Localization(_provider);


            // SDK logging is pointed at the logs folder and limited to errors before the device
            // services are created.
            SDKServicePointManager.Log.OutputDirectory = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "logs");
            SDKServicePointManager.Log.LogLevel = KONICAMINOLTA.OpenAPISDK.CommonLibrary.Facade.SDKLogLevel.Error;
            _print = new PrintService(_provider, localization, kmconfig);
            _auth = new AuthenticationService(_provider, localization, kmconfig);
            _scan = new ScanService(_provider, localization, kmconfig);

            _scan.WebDavConfig = webDavConfig;

            _print.Start();
            _auth.Start();
            _scan.Start();
            // The card reader's Start runs on a thread-pool task instead of on the OnStart thread.
            Task.Factory.StartNew(_networkCardReader.Start);

            // Authentication events update the per-MAC maps; print and scan read those maps and
            // the device cache to learn who is using which device.
            _auth.UserAuthenticate += OnUserAuthenticate;
            _auth.RevertLoggedUser += delegate (string mac)
            {
                // Restores the user saved at the last logout on this MAC: after U logs out,
                // _users[mac] is null and _lastUsers[mac] is U, so U becomes current again.
                if (_lastUsers.ContainsKey(mac))
                {
                    _users[mac] = _lastUsers[mac];
                }
            };
            _auth.GetUserLoginById += delegate (long id)
            {
                return _provider.GetUserLoginById(id);
            };
            _scan.CurrentlyLoggedUser += GetCurrentlyLoggedUser;
            _print.CurrentlyLoggedUser += GetCurrentlyLoggedUser;
            _scan.CurrentlyUsedDevice += GetDevice;
            _print.CurrentlyUsedDevice += GetDevice;
            _scan.OnEnd += OnEnd;
            _print.OnEnd += OnEnd;

            RemoveOldFiles();
        }

        public void OnEnd(string mac, string ip)
        {
            // Logs out the MAC's current user at the given IP; the user's entry stays in _users
            // afterwards.
            var user = GetCurrentlyLoggedUser(mac);
            if (user != null)
            {
                _provider.Logout(user.Id, ip);
            }
        }

        public Device GetDevice(string ip)
        {
            // A null device from the provider is cached too, since only the presence of the key is
            // checked.
            if (!_devices.ContainsKey(ip))
            {
                _devices[ip] = _provider.Device(ip);
            }
            return _devices[ip];
        }

        private void OnUserAuthenticate(User user, string mac)
        {
            // A null user marks a logout: the previous user is copied to _lastUsers before the
            // entry is set to null, so the key stays present.
            if (user == null && _users.ContainsKey(mac))
            {
                _lastUsers[mac] = _users[mac];
            }
            _users[mac] = user;
        }

        private User GetCurrentlyLoggedUser(string mac, string login = null, string ip = null)
        {
            User user = null;
            // Requires _devices to already hold ip, which GetDevice fills; when a login is given
            // and the device does not authenticate users itself, the provider checks that login
            // and IP.
            if (!string.IsNullOrEmpty(login) && !_devices[ip].DeviceAuthentication)
            {
                var authenticator = new Dictionary<string, string>();
                authenticator["Login"] = login;
                authenticator["Ip"] = ip;
                user = _provider.Authenticate(authenticator);

                // Only a successful lookup is stored for the MAC; a failed one returns null
                // without falling back to the cached user.
                if(user != null)
                {
                    OnUserAuthenticate(user, mac);
                }
            }
            else if (_users.ContainsKey(mac))
            {
                // Used when no login is given or when the device authenticates users itself.
                user = _users[mac];
            }
            return user;
        }

        private void RemoveOldFiles()
        {
            // Deletes every file in the common application data folder whose name ends with "job".
            foreach (var file in Directory.EnumerateFiles(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "*job"))
            {
                File.Delete(file);
            }
        }

        private WebDavConfig InitWebDav(ZenmeBexProvider provider)
        {
            var node = provider.CurrentNodeInfo();
            var config = _config.WebDavConfig;

            if (config.Enable)
            {
                // config.Ip is filled from the provider's node info before the listener binding is
                // added.
                config.Ip = node.ParseIp();
                // Sends the WebDAV library's Common.Logging output to NLog with timestamps.
                global::Common.Logging.LogManager.Adapter = new NLogLoggerFactoryAdapter(new NameValueCollection { { "showDateTime", "true" } });
                var path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "webdav");
                _webdav = new WebDavServer(new WebDavDiskStore(path));
                // config.Binding becomes the listener prefix, and served files are stored under
                // the base directory's webdav folder.
                _webdav.Listener.Prefixes.Add(config.Binding);
                _webdav.OnFileCreated += filename =>
                {
                    _log.Debug("New file was created {0}", filename);
                    // Only files ending in _2.kmcf start a scan; other new files are only logged.
                    if (filename.EndsWith("_2.kmcf"))
                    {
                        var result = provider.InitScan(filename);
                        _log.Info("KM scan has been completed.. Sending to ZenmeBex: {0}", result);
                    }
                };

                _webdav.Start();
            }
            else
            {
                _log.Info("WebDAV is disabled by config.");
            }

            // Returns null when WebDAV is disabled, so the scan service then gets no WebDAV
            // settings.
            return config.Enable ? config : null;
        }

        private ServiceConfig LoadConfig()
        {
            var result  = new ServiceConfig();

            var configuration = new ConfigUtil();
            var disabled = configuration.GetBoolean("webdav.disable", false);
            var port = configuration.GetInteger("webdav.port", int.MinValue);
            var ssl = configuration.GetBoolean("webdav.ssl", true);
            // A missing setting reads as int.MinValue; both that and 0 are replaced by the default
            // port 14269.
            if (port == int.MinValue || port == 0)
            {
                port = 14269;
            }

            // WebDAV is enabled unless webdav.disable is true, and SSL is on unless webdav.ssl
            // turns it off.
            result.WebDavConfig = new WebDavConfig { Port = port, Ssl = ssl, Enable = !disabled };
            result.CompactPdf = configuration.GetBoolean("minolta.compression", false);
            // May be empty; OnStart then uses the argument or the localhost default.
            result.ZenmeBexUrl = configuration.GetString("zenmebex.url");

            return result;
        }

        /// <summary>
        /// Releases all components.
        /// </summary>
        protected override void OnStop()
        {
            _log.Info("Stopping ZenmeBex Service...");

            // Each component is checked for null because OnStart may have failed before creating
            // it.
            if (_hotFolder != null)
            {
                _hotFolder.Stop();
            }
            if (_lpdServer != null)
            {
                _lpdServer.Stop();
            }

            if (_print != null)
            {
                _print.Stop();
            }
            if (_auth != null)
            {
                _auth.Stop();
            }
            if (_scan != null)
            {
                _scan.Stop();
            }
            if (_schedulerExecutor != null)
            {
                _schedulerExecutor.Stop();
            }
            if ( _webdav != null)
            {
                _webdav.Stop();
            }
            if (_networkCardReader != null)
            {
                _networkCardReader.Stop();
            }
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        // ReSharper disable once InconsistentNaming
        private void InitializeComponent()
        {
            ServiceName = "ZenmeBex Service";
        }

        #endregion
    }
}
