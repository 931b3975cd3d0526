namespace ZenmeBex.PrintingNode
{
    using NLog;
    using ZenmeBex.Contracts;
    using ZenmeBex.Contracts.Entities;
    using ZenmeBex.Lpd.Util;
    using ZenmeBex.PrintingNode.DataLoader;
    using ZenmeBex.PrintingNode.Helpers;
    using ZenmeBex.PrintingNode.WebServer;
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Net.Sockets;
    using System.Net.NetworkInformation;
    using System.ServiceProcess;
    using System.Threading;
    using System.Timers;

    /// <summary>
    /// Class of PrintingNode Service.
    /// </summary>
    public class PrintingNodeService : ServiceBase
    {
        /// <summary>
        /// Same relative file name for loading in OnStart and storing in OnStop, so devices
        /// recorded in one run are reloaded in the next.
        /// </summary>
        private const string USED_DEVICES_STORAGE = "used-devices.json";

        /// <summary>
        /// logger
        /// </summary>
        private readonly Logger _log = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Contais informations about devices used on this node
        /// </summary>
        private UsedDevices _usedDevices = new UsedDevices();

        /// <summary>
        /// Timer handling registering of node and getting cluster nodes
        /// </summary>
        private readonly System.Timers.Timer _timer = new System.Timers.Timer();

        /// <summary>
        /// URL used to connect to the ZenmeBex server.
        /// </summary>
        private string _url;

        /// <summary>
        /// LPD server
        /// </summary>
        private LpdServer _lpdServer;

        /// <summary>
        /// IPP/HTTP server
        /// </summary>
        private WebServer.WebServer _webServer;

        /// <summary>
        /// Timer handling removing old jobs
        /// </summary>
        private RemoveJobsTimer _removeJobsTimer;

        /// <summary>
        /// Timer handling hearbeat signal and starting print jobs
        /// </summary>
        private HeartBeatTimer _heartBeatTimerTimer;

        /// <summary>
        /// Contains configuration of printing node
        /// </summary>
        private PrintNodeConfiguration _config;

        /// <summary>
        /// It provides communication with ZenmeBex server
        /// </summary>
        private ZenmeBexProvider _dataProvider;

        private IContainer components;

        public PrintingNodeService()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Get machine hostname
        /// </summary>
        /// <returns>Asking machine hostname</returns>
        private string Hostname()
        {
            return Environment.MachineName;
        }

        /// <summary>
        /// Called when the service is started. Intialize web servers.
        /// </summary>
        /// <param name="args">Argument passes on service start</param>
        protected override void OnStart(string[] args)
        {
            // Loaded before the handlers that record devices are created, so updates add to the
            // stored list.
            _usedDevices.Load(USED_DEVICES_STORAGE);

            _config = LoadConfig();
            _url = _config.ZenmeBexUrl;

            _log.Info("Starting Printing Node v{0} ({1:yyyyMMdd}) .. connecting to {2}", VersionInfo.ToString(),
                 VersionInfo.ReleaseDate, _url);

            // One server URL when the public IP is used or no cluster list is configured;
            // otherwise the comma-separated cluster.nodes list.
            _dataProvider = _config.UsePublicIp || string.IsNullOrEmpty(_config.ClusterNodes) ?
                new ZenmeBexProvider(_url) :
                new ZenmeBexProvider(_config.ClusterNodes.Split(','));

            // The retry handler is attached once here; the timer runs only when it is enabled.
            _timer.Interval = TimeSpan.FromMinutes(5).TotalMilliseconds;
            _timer.Elapsed += RegisterNodeTimer;

            try
            {
                // A failed registration does not stop startup: the servers below still start, and
                // the timer keeps retrying.
                RegisterNode();
            }
            catch (Exception e)
            {
                _log.Info("Registering of node failed ... {0} ... starting timer.", e.Message);

                // The timer repeats every five minutes until RegisterNodeTimer disables it.
                _timer.Start();
                _timer.Enabled = true;
            }

            InitWebServer();
            InitServices();

            if (_config.FixedIp == false)
            {
                // Subscribed only when the IP was auto-detected. A configured ip is never
                // replaced.
                NetworkChange.NetworkAddressChanged += OnNetworkChange;
            }
        }

        /// <summary>
        /// Register node every 5 minutes. This Method handle registering timer.
        /// </summary>
        /// <param name="sender">Timer cass this function</param>
        /// <param name="e">Parameters passed to timer event</param>
        private void RegisterNodeTimer(object sender, ElapsedEventArgs e)
        {
            try
            {
                RegisterNode();
                // Reached only when RegisterNode did not throw. Disabling here stops further
                // retries.
                _timer.Enabled = false;
            }
            catch (Exception exception)
            {
                _log.Trace("Registering of node failed ... {0}", exception.Message);
            }
        }

        /// <summary>
        /// Register the printing node with ZenmeBex Server, so it could
        /// send print jobs to this node for printing
        /// </summary>
        private void RegisterNode()
        {
            // Throws if the server cannot be reached. Callers decide whether to retry.
            _dataProvider.InitNode(Hostname(), _config.Ip, _config.WebPort);

            // Discover cluster servers, but only if the admin hasn't configured
            // anything specific, to honor configuration settings:
            if (!_config.UsePublicIp)
            {
                // The fresh server list is written back to cluster.nodes, so the next start
                // connects to it.
                var refreshedServers = _dataProvider.ReloadServers();

                ConfigUtil.Update(
                    "cluster.nodes",
                    string.Join(",", refreshedServers.Select(e => e.Ip)));
            }
        }
        
        /// <summary>
        /// Initialize LPD server, job removal timer and heartbeat timer
        /// </summary>
        private void InitServices()
        {
            // Shares the same _usedDevices instance that OnPrint updates, so LPD and HTTP jobs go
            // to one list.
            var printingHandler = new OfflineHandler(_dataProvider, _usedDevices);
            _lpdServer = new LpdServer(_dataProvider, printingHandler, _config.ToLpdConfiguration());

            _removeJobsTimer = new RemoveJobsTimer(_dataProvider);
            _heartBeatTimerTimer = new HeartBeatTimer(_dataProvider);
        }

        /// <summary>
        /// Intilize web server and attaches Http Handlers to it
        /// </summary>
        private void InitWebServer()
        {
            _webServer = new WebServer.WebServer();

            // Handlers will be called sequentially until one returns
            // `true` - so the request was handled by them.
            _webServer.AddHttpRequestHandler(new MorningHttpRequestHandler());
            _webServer.AddHttpRequestHandler(new FileHttpRequestHandler());
            var printHandler = new PrintHttpRequestHandler();
            // Both print handlers report used devices through OnPrint.
            printHandler.DoOnPrint += OnPrint;
            _webServer.AddHttpRequestHandler(printHandler);
            var xeroxHandler = new XeroxPrintHttpRequestHandler();
            xeroxHandler.DoOnPrint += OnPrint;
            _webServer.AddHttpRequestHandler(xeroxHandler);

            _webServer.AddHttpRequestHandler(new PreviewHttpRequestHandler());
            _webServer.AddHttpRequestHandler(new NumberOfPagesHttpRequestHandler());
            _webServer.AddHttpRequestHandler(new AccountingHttpRequestHandler());
            _webServer.AddHttpRequestHandler(new DeleteHttpRequestHandler());
            _webServer.AddHttpRequestHandler(new StatusHttpRequestHandler());
            _webServer.AddHttpRequestHandler(new LogHttpRequestHandler());
            // Listens for HTTPS on every host name at web.port.
            _webServer.Listen(string.Format("https://*:{0}/", _config.WebPort), 10);
        }

        /// <summary>
        /// This method is called when the printing handler printed a file. It informs
        /// remaining resources about print job.
        /// </summary>
        /// <param name="device"><see cref="Device" /> which was used to print a job</param>
        private void OnPrint(Device device)
        {
            _usedDevices.Update(device);
        }
                
        /// <summary>
        /// This method is called on ip addrrss change, tries to detect
        /// the new IP address and registers node.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="ev"></param>
        private void OnNetworkChange(object sender, EventArgs ev)
        {
            _log.Debug("Network address changed! Checking public IP address for cluster server..");

            string newIp = GetBestIpAddress(_config.ZenmeBexUrl);

            // A null result from detection, or an unchanged address, skips re-registration.
            if (!string.IsNullOrEmpty(newIp) && newIp != _config.Ip)
            {
                try
                {
                    _log.Trace("IP was changed trying to register new one {0}", newIp);
                    _dataProvider.InitNode(Hostname(), newIp, _config.WebPort);

                    _timer.Enabled = false;
                    // The stored IP is updated, so the next change is compared with this address.
                    _config.Ip = newIp;
                }
                catch (Exception e)
                {
                   _log.Error("Probably in offline mode, cannot connect to cluster server.", e);
                   // The new address is kept so the timer retries registering it.
                   _config.Ip = newIp;
                   // Turns _timer back on. Its Elapsed handler is attached in OnStart.
                   _timer.Enabled = true;
                }
            }
            else
            {
                _log.Warn("Cannot detect IP or IP wasn't changed.. {0}", newIp);
            }
        }
        
        /// <summary>
        /// Load configuration for node
        /// </summary>
        /// <returns>Printing node configuration</returns>
        private PrintNodeConfiguration LoadConfig()
        {
            var config = new PrintNodeConfiguration();
            var configuration = new ConfigUtil();

            config.LpdPort = configuration.GetInteger("lpd.port");
            config.WebPort = configuration.GetInteger("web.port");
            config.ZenmeBexUrl = configuration.GetString("zenmebex.url");
            // Defaults to true when use.publicIp is absent.
            config.UsePublicIp = configuration.GetBoolean("use.publicIp", true);
            config.Ip = configuration.GetString("ip");
            config.ClusterNodes = configuration.GetString("cluster.nodes");

            // Auto-detection runs only when no ip is configured. It makes at most 3 attempts,
            // sleeping 2 s after each failure, so up to 6 s. The result may still be null.
            if (string.IsNullOrEmpty(config.Ip))
            {
                // let's run this a few times to be sure that the network connect is established:
                for (int i = 0; string.IsNullOrEmpty(config.Ip) && i < 3; i++)
                {
                    config.Ip = GetBestIpAddress(config.ZenmeBexUrl);

                    if (string.IsNullOrEmpty(config.Ip))
                    {
                        Thread.Sleep(2000);
                    }
                }

                // Marks the IP as auto-detected, which makes OnStart subscribe to network address
                // changes.
                config.FixedIp = false;
                _log.Debug("Autodetecting node IP.. {0}", config.Ip);
            }

            return config;
        }

        /// <summary>
        /// Get best IP from the node to cluster IP address
        /// </summary>
        /// <param name="zenmeBexUrl">URL pointing to ZenmeBex's cluster node. Nothing bad will happen if it doesn't exist.</param>
        /// <returns>IP address of this server (pointing to ZenmeBex)</returns>
        private string GetBestIpAddress(string zenmeBexUrl)
        {
            try
            {
                var url = new Uri(zenmeBexUrl);
                // Connecting a UDP socket sends no datagram. The OS only picks a route, so
                // LocalEndPoint is this machine's address on the interface that reaches the
                // server.
                var udpClient = new UdpClient(url.Host, 14265);
                return ((System.Net.IPEndPoint) udpClient.Client.LocalEndPoint).Address.ToString();
            }
            catch (SocketException e)
            {
                _log.Error("Cannot get IP .. ", e);
                // Callers treat null as "address not detected".
                return null;
            }
        }

        /// <summary>
        /// Called when a service stopped
        /// </summary>
        protected override void OnStop()
        {
            // Saved before the servers stop, so the next OnStart can reload the list.
            _usedDevices.Store(USED_DEVICES_STORAGE);

            // These may still be null if OnStart threw before creating them.
            if (_lpdServer != null)
            {
                _lpdServer.Stop();
            }

            if (_webServer != null)
            {
                _webServer.Stop();
            }

            if (_removeJobsTimer != null)
            {
                _removeJobsTimer.Stop();
            }
            if (_heartBeatTimerTimer != null)
            {
                _heartBeatTimerTimer.Stop();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Components are disposed only on an explicit Dispose, not from a finalizer.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ServiceName = "Service1";
        }
    }
}
