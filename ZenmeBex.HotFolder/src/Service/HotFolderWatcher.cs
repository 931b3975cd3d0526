/*
 * Watches the hot-folder directories listed by the provider, including their subdirectories, and
 * reports each new PDF or TIFF file to the provider as a scan. The list is read in the constructor
 * and again every five minutes: watchers for dropped paths are disabled and disposed, and watchers
 * are added for newly listed paths that exist. A created file is reported only once it can be
 * opened for reading.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using NLog;
using Timer = System.Timers.Timer;

namespace ZenmeBex.Service
{
    /// <summary>
    /// Watcher, that listen for new scans in HotFolders.
    /// </summary>
    internal class HotFolderWatcher
    {
        // ReSharper disable InconsistentNaming
        private readonly IServiceProvider _provider;
        private readonly Logger _log = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// One watcher per configured path string, matched by case-sensitive string equality, so
        /// paths that differ only in case count as different entries.
        /// </summary>
        private readonly IDictionary<string, FileSystemWatcher> _watchers = new Dictionary<string, FileSystemWatcher>();
        private readonly Timer _timer = new Timer();
        private readonly IList<string> _emptyList = new List<string>();
        // ReSharper restore InconsistentNaming

        public HotFolderWatcher(IServiceProvider provider)
        {
            _log.Info("Starting HotFolder service...");
            _provider = provider;
            ReloadWatchers();

            _timer.Interval = TimeSpan.FromMinutes(5).TotalMilliseconds;
            _timer.Elapsed += timer_Elapsed;
            _timer.Start();
            _timer.Enabled = true;
        }

        /// <summary>
        /// Stops the timer, that refreshes watchers configuration
        /// </summary>
        public void Stop()
        {
            _log.Info("Stopping HotFolder service...");
            _timer.Stop();
        }

        private void timer_Elapsed(object sender, System.EventArgs e)
        {
            ReloadWatchers();
        }

        private void ReloadWatchers()
        {
            var path = _provider.LoadHotFolders() ?? _emptyList;

            // ToList takes a snapshot of the stale keys because the loop removes entries from
            // _watchers.
            foreach (var key in _watchers.Keys.Except(path).ToList())
            {
                // Events are switched off before disposing so that no further Created callbacks
                // start for a removed path.
                _watchers[key].EnableRaisingEvents = false;
                _watchers[key].Dispose();
                _watchers.Remove(key);
                _log.Info("Removing directory {0} from watcher..", key);
            }

            // A listed path that does not exist is skipped now and tried again on every later
            // reload until it appears.
            foreach (var p in path.Except(_watchers.Keys))
            {
                if (Directory.Exists(p))
                {
                    var watcher = new FileSystemWatcher(p) { IncludeSubdirectories = true };
                    watcher.Created += WatcherOnCreated;
                    watcher.EnableRaisingEvents = true;
                    _watchers.Add(p, watcher);
                    _log.Info("Adding directory {0} to watcher..", p);
                }
                else
                {
                    _log.Warn("Directory {0} doesn't exist. Skipping..", p);
                }
            }
        }

        private void WatcherOnCreated(object sender, FileSystemEventArgs args)
        {
            // The lowercased relative name must end in .pdf, or in .tif followed by any number of
            // extra f's such as .tiff, with at least one character before the dot; "Sub\Scan.PDF"
            // matches, ".pdf" does not.
            if (Regex.IsMatch(args.Name.ToLower(), @"^.+\.(pdf|tif+)$"))
            {
                if (!WaitForFile(args.FullPath))
                {
                    return;
                }
                _log.Info("New scan has been received: {0}", args.Name);
                var watcher = sender as FileSystemWatcher;
                // watcher.Path is the configured root folder, while args.Name is relative to it
                // and may include subfolders.
                _provider.StartHotFolderScan(watcher.Path, args.FullPath, args.Name);
            }
        }

        /// <summary>
        /// Waits until the file can be read; false when it is gone meanwhile.
        /// </summary>
        private bool WaitForFile(string fullPath)
        {
            // Retries once per second while opening fails, for example while another process is
            // still writing the file; there is no limit on attempts, and the event thread waits
            // meanwhile.
            while (File.Exists(fullPath))
            {
                try
                {
                    using (var reader = new StreamReader(fullPath))
                    {
                        return true;
                    }
                }
                catch
                {
                    Thread.Sleep(1000);
                }
            }
            return false;
        }
    }
}
