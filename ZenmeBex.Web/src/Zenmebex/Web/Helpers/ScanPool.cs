/*
 * Runs each scan request on a background task that builds its own database context, repositories,
 * authentication service and scan processor, then finishes, runs or hot-folder-processes the
 * request's path. Run reads the static configuration that InitPool stores, so InitPool must be
 * called before AddJob or every processor gets a null configuration. AddJob returns as soon as the
 * task is queued, and Run logs either the elapsed time or the exception.
 */
using System;
using System.Globalization;
using System.Threading.Tasks;
using NLog;
using ZenmeBex.Dao;
using ZenmeBex.ScanBackend;

namespace ZenmeBex.Web.Helpers
{
    public class ScanRequest
    {
        /// <summary>
        /// Handed to the ScanProcessor constructor, not used to build the path.
        /// </summary>
        public string BaseDirectory { get; set; }
        public string Path { get; set; }
        public string Flow { get; set; }
    }

    public class ScanPool
    {
        private static readonly NLog.Logger _log = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Shared by every scan task; written only by InitPool.
        /// </summary>
        private static Contracts.Configuration.Config _config;

        public static void InitPool(Contracts.Configuration.Config config)
        {
            _config = config;
        }

        public static void AddJob(ScanRequest request)
        {
            _log.Info("New scan has been received! {0}", request.Path);

            //store current culture for the parent thread to the child thread
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture;

            // The task is never awaited, so Run must catch its own exceptions or they would go
            // unobserved.
            Task.Factory.StartNew(() => Run(request));
        }

        private static void Run(ScanRequest request)
        {
            System.Diagnostics.Stopwatch stopWatch = new System.Diagnostics.Stopwatch();
            stopWatch.Start();
            // Each job gets its own context, which every repository shares and which is disposed
            // when the job ends, so concurrent jobs never share one.
            using (var db = new ZenmeBexDbContext())
            {
                try
                {
                    var userRepository = new UserRepository(db);
                    var credentialReporitory = new CredentialRepository(db);
                    var authenticationService = new AuthenticationService(userRepository, credentialReporitory, _config);

                    var scanFlowRepository = new ScanFlowRepository(db);
                    var scanParameterRepository = new ScanParameterRepository(db);
                    var deviceRepository = new DeviceRepository(db);
                    var scanRepository = new Scan2ZenmeBexRepository(db);
                    var scanProcessor = new ScanProcessor(_config, request.BaseDirectory, authenticationService,
                                                          scanFlowRepository, scanParameterRepository, deviceRepository, scanRepository,
                                                          ClusterNodeHelper.CurrentNode);

                    // A separated scan's ".end" file (Scan/End) finishes it; otherwise an empty
                    // or null Flow means a normal scan, and any other value names the
                    // watched-folder flow to run.
                    if (request.Path.EndsWith(".end"))
                        scanProcessor.Finish(request.Path);
                    else if (string.IsNullOrEmpty(request.Flow))
                        scanProcessor.Run(request.Path, false);
                    else
                        scanProcessor.RunForHotFolder(request.Flow, request.Path);

                    stopWatch.Stop();
                    // Get the elapsed time as a TimeSpan value.
                    TimeSpan ts = stopWatch.Elapsed;
                    _log.Info("Scan processing has been finished in time {0:00}:{1:00}!", ts.Minutes, ts.Seconds);
                }
                catch (Exception ex)
                {
                    // The exception is swallowed after logging, so a failed scan logs no elapsed
                    // time and nothing reaches AddJob's caller.
                    _log.Error(ex, "Error during scan processing.");
                }
            }
        }
    }
}
