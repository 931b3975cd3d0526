/*
 * Watches the FTP local directory and its subdirectories for new scan files and hands each
 * completed one to ScanPool as a ScanRequest. Each matching file is processed on a background task
 * that first waits until the file can be opened for reading. The path passed to the constructor is
 * used only as the request's BaseDirectory, not as the watched directory.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Configuration;

namespace ZenmeBex.Web.Helpers
{
    public class DirectoryMonitor : IDisposable
    {
        private FileSystemWatcher watcher;
        private IAuthenticationService Service { get; set; }

        #region repositories
        private IScanFlowRepository FlowRepository { get; set; }
        private IScanParameterRepository ParameterRepository { get; set; }
        private IDeviceRepository DeviceRepository { get; set; }
        private IScan2ZenmeBexRepository Scan2ZenmeBexRepository { get; set; }
        #endregion

        private string Path { get; set; }
        private Config Config { get; set; }
       
        private NLog.Logger Log = NLog.LogManager.GetCurrentClassLogger();

        public DirectoryMonitor(Config config, string path)
        {
            Config = config;
            Path = path;
            watcher = new FileSystemWatcher()
            {
                Filter = "*.*",
                IncludeSubdirectories = true,
                Path = Config.Ftp.LocalPath,
            };
            watcher.Created += WatcherCreated;
            watcher.EnableRaisingEvents = true;
        }

        private void WatcherCreated(object sender, FileSystemEventArgs e)
        {
            // Names are lowercased first. A match ends in xst or _2.kmcf, or starts with epson, so
            // Scan_2.KMCF matches but scan.kmcf does not. With subdirectories included, Name is
            // the path relative to the watched folder, so the epson prefix is tested against that
            // relative path.
            if(Regex.IsMatch(e.Name.ToLower(), "^.*(xst|_2\\.kmcf)$") || e.Name.ToLower().StartsWith("epson"))
            {
                Log.Info("New scan has been received! {0} ({1})", e.Name, e.FullPath);
                Task.Factory.StartNew(() =>
                {
                    return StartScan(e.FullPath);
                });
            }
        }

        private string StartScan(string path)
        {
            if (WaitForFile(path))
            {
                ScanPool.AddJob(new ScanRequest { Path = path, BaseDirectory = Path });
            }

            return "done";
        }

        private bool WaitForFile(string fullPath)
        {
            // Created is raised while the sender is still writing, so the file is only opened once
            // it can be read; false when the file is gone meanwhile.
            Thread.Sleep(1000);
            // Retry waits double from 2 s up to a cap of 60 s: 2, 4, 8, 16, 32, 60, 60 and so on.
            var sleep = 2;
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
                    Log.Warn("Cannot read file {0}. Waiting next {1}s.", fullPath, sleep);
                    Thread.Sleep(sleep * 1000);
                    sleep = Math.Min(sleep * 2, 60);
                }
            }
            return false;
        }

        public void Dispose()
        {
            // Only stops new events; scan tasks already started still run to completion.
            watcher.EnableRaisingEvents = false;
        }
    }
}
