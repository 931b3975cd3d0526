/*
 * Starts the LPD print server. It configures the daemon from application settings, sends the
 * default queue's jobs to ZenmeBexHandler, logs each job added to the queues, and runs a queue
 * monitor and the daemon on their own LpdThreads. Stop only stops the daemon.
 */
using System;

using NLog;

using ZenmeBex.Lpd;
using ZenmeBex.Lpd.Queue;
using ZenmeBex.Lpd.Thread;
using ZenmeBex.Lpd.Util;

using Queue = ZenmeBex.Lpd.Queue.Queues;

namespace ZenmeBex.Service
{
    internal class LpdServer
    {
        // ReSharper disable once InconsistentNaming
        private readonly ZenmeBex.Lpd.Lpd _deamon;
        private readonly Logger _log = LogManager.GetCurrentClassLogger();

        public LpdServer(IServiceProvider provider)
        {
            _log.Info("Starting LPD server...");
            _deamon = ZenmeBex.Lpd.Lpd.getInstance();
            _deamon.LpdConfig = CreateConfiguration();
            var queues = Queue.getInstance();
            queues.addJobEvent += OnAddJob;

            // Each job on the default queue goes to this handler, which passes it to the
            // provider's AcceptJob.
            var handler = new ZenmeBexHandler(provider);

            queues.DefaultQueue = new PrintQueue("default", handler);
            var m = new QueueMonitor(queues.DefaultQueue);

            var monitorThread = new LpdThread(m);
            var lpd = new LpdThread(_deamon);

            monitorThread.start();
            lpd.start();
            _log.Info("Started...");
        }

        /// <summary>
        /// Stops LPD server.
        /// </summary>
        public void Stop()
        {
            _log.Info("Stopping LPD server...");
            _deamon.Stop();
        }

        private static LpdConfiguration CreateConfiguration()
        {
            var util = new ConfigUtil();
            var ip = util.GetString("lpd.ip");
            var port = util.GetInteger("lpd.port", int.MinValue);

            // Without lpd.ip the library's default configuration is used; when lpd.ip is set, Port
            // is taken as read, so a missing lpd.port gives int.MinValue.
            return !string.IsNullOrEmpty(ip)
                ? new LpdConfiguration { Ip = ip, Port = port }
                : LpdConfiguration.Default;
        }

        private void OnAddJob(object sender, string queue, QueuedPrintJobInfo job)
        {
            _log.Info("Queue: {0}, id: {1}, name: {2}, owner: {3}", queue, job.Id, job.Name, job.Owner);
            // Control-file details are logged only at debug level.
            _log.Debug("Username: {0}", job.printJob.ControlFile.ControlFileCommands.UserName);
            _log.Debug("Title: {0}", job.printJob.ControlFile.ControlFileCommands.Title);
            _log.Debug("Host: {0} / {1}", job.printJob.ControlFile.ControlFileCommands.Host, job.printJob.SourceIp);
            _log.Debug("Filename: {0}", job.printJob.ControlFile.ControlFileCommands.FileName);
        }
    }
}
