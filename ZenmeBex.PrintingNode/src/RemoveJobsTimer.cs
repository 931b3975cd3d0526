/*
 * Every fifteen minutes, asks the provider which stored jobs to remove and deletes each one
 * through JobDataHelper, logging any deletion that fails.
 */
using System;
using System.Collections.Generic;
using System.Timers;
using NLog;
using ZenmeBex.PrintingNode.DataLoader;
using ZenmeBex.PrintingNode.Helpers;

namespace ZenmeBex.PrintingNode
{
	internal class RemoveJobsTimer
	{
		private readonly IDataProvider _provider;
		private readonly Logger _log = LogManager.GetCurrentClassLogger();
		private readonly Timer _timer = new Timer();

		public RemoveJobsTimer(IDataProvider dataProvider)
		{
			_provider = dataProvider;
			_timer.Interval = new TimeSpan(0, 15, 0).TotalMilliseconds;
			_timer.Elapsed += RestCall;
			_timer.Start();
			_timer.Enabled = true;
		}

		private void RestCall(object sender, ElapsedEventArgs e)
		{
			// A null answer is treated as no jobs. Each key and value is passed unchanged to
			// JobDataHelper.Delete.
			var removeFiles = _provider.RemoveJobs() ?? new Dictionary<long, string>();
			if (removeFiles.Count > 0)
			{
				_log.Debug("Removing {0} print jobs.", removeFiles.Count);
			}
			foreach (var pair in removeFiles)
			{
				if (!JobDataHelper.Delete(pair.Key, pair.Value))
				{
					_log.Warn("Couldn't delete file {0}", pair.Key);
				}
			}
		}

		public void Stop()
		{
			if (_timer != null)
			{
				_timer.Close();
			}
		}
	}
}
