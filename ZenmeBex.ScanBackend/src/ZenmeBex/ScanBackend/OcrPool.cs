namespace ZenmeBex.ScanBackend
{
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using System.Threading;

    using NLog;

    using ZenmeBex.Contracts.Configuration;

    /// <summary>
    /// Class that handles the OCR thread pool.
    /// </summary>
    public class OcrPool
    {
        /// <summary>
        /// A logger.
        /// </summary>
        private readonly Logger _log = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The OCR pool instance.
        /// </summary>
        private static OcrPool _pool;

        /// <summary>
        /// The mutex for the OCR pool instance.
        /// </summary>
        private SemaphoreSlim _mutex;

        /// <summary>
        /// Initializes an internal and intialized OCR pool instance.
        /// </summary>
        /// <param name="config">The ZenmeBex config.</param>
        public static void InitPool(Config config)
        {
            // A configured MaxTasks of 0 means no limit was set, so the pool falls back to five
            // concurrent OCR jobs.
            int maxTasks = config.Scan.MaxTasks;
            if (maxTasks == 0)
            {
                maxTasks = 5;
            }

            // The pool is a single static instance, so InitPool must run before any AddJob call or
            // AddJob dereferences a null _pool.
            _pool = new OcrPool()
            {
                _mutex = new SemaphoreSlim(maxTasks)
            };
        }

        /// <summary>
        /// Initializes the OCR pool and the ZenmeBex OCR engine (017) with the server's URL and data
        /// directory.
        /// </summary>
        /// <param name="config">The ZenmeBex config.</param>
        /// <param name="url">The server's URL.</param>
        /// <param name="appData">The data directory.</param>
        public static void InitPool(Config config, string url, string appData)
        {
            InitPool(config);
            // Every slot of the new pool is free, so its count is the pool's size.
            ZenmeBexOcrEngineFacade.Init(_pool._mutex.CurrentCount, url, appData);
        }

        /// <summary>
        /// Adds an OCR job to the thread pool.
        /// </summary>
        /// <param name="job">The request.</param>
        /// <returns>The OCR result.</returns>
        public static List<ScanBlock> AddJob(OcrRequest job)
        {
            return _pool.AddInternal(job);
        }

        /// <summary>
        /// The internal add method.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>The OCRed result as scan blocks.</returns>
        private List<ScanBlock> AddInternal(OcrRequest request)
        {
            Stopwatch total = new Stopwatch();
            total.Start();
            // Blocks until one of the MaxTasks slots is free; the stopwatch around it measures
            // only the time spent queued for a slot.
            this._mutex.Wait();
            try
            {
                // Stopped here so the logged wait excludes the OCR work itself. Only minutes and
                // seconds are logged, so a wait of 1:02:05 shows as 02:05.
                total.Stop();
                var x = total.Elapsed;
                this._log.Debug("New OCR scan! Waiting for OCR: {0:00}:{1:00}!, available: {2}", x.Minutes, x.Seconds, this._mutex.CurrentCount);

                return OcrEngineFactory.CreateEngine(request).Execute().ToList();
            }
            finally
            {
                // Released in finally so a throwing OCR job still frees its slot; otherwise each
                // failure would permanently shrink the pool.
                this._mutex.Release();
                this._log.Trace("Release OCR... {0}", this._mutex.CurrentCount);
            }
        }
    }
}
