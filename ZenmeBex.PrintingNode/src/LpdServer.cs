using NLog;
using ZenmeBex.Lpd;
using ZenmeBex.Lpd.Queue;
using ZenmeBex.Lpd.Thread;
using ZenmeBex.PrintingNode.DataLoader;

namespace ZenmeBex.PrintingNode
{
	internal class LpdServer
	{
		private readonly ZenmeBex.Lpd.Lpd _deamon;
		private readonly Logger _log = LogManager.GetCurrentClassLogger();

		public LpdServer(IDataProvider provider, OfflineHandler offline, LpdConfiguration config)
		{
			_log.Info("Starting LPD server...");
			//
			// Get the LPD server and apply the configuration.
			//
			_deamon = ZenmeBex.Lpd.Lpd.getInstance();
			_deamon.LpdConfig = config;

			//
			// Register event called whenever a job is submitted to the queue.
			//
			Queues queues = Queues.getInstance();
			queues.addJobEvent += OnAddJob;

			//
			// a default handler.
			// 
			var handler = new ZenmeBexHandler(provider, offline);

			//
			// Create a default print queue.
			//
			queues.DefaultQueue = new PrintQueue("default", handler);

			//
			// Create monitor for the default queue.
			//
			var queueMonitor = new QueueMonitor(queues.DefaultQueue);

			//
			// Start both the LPD server and queue monitor.
			//
			var t1 = new LpdThread(_deamon);
			var t2 = new LpdThread(queueMonitor);
			t2.start();
			t1.start();
			_log.Info("Started...");
		}

		/*
		 * Stops LPD.
		 */

		public void Stop()
		{
			_log.Info("Stopping LPD server...");
			_deamon.Stop(); //stoping lpd thread
		}

		/*
		 * Called whenever a job is added to a queue.  Logs job status.
		 */

		private void OnAddJob(object sender, string queue, QueuedPrintJobInfo job)
		{
			_log.Info("Queue: {0}, id: {1}, name: {2}, owner: {3}", queue, job.Id, job.Name, job.Owner);
			_log.Debug("Username: {0}", job.printJob.ControlFile.ControlFileCommands.UserName);
			_log.Debug("Title: {0}", job.printJob.ControlFile.ControlFileCommands.Title);
			_log.Debug("Host: {0}", job.printJob.ControlFile.ControlFileCommands.Host);
			_log.Debug("Filename: {0}", job.printJob.ControlFile.ControlFileCommands.FileName);
		}
	}
}
