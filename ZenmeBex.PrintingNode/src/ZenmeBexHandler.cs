/*
 * Handles each print job from the LPD queue: moves its data file into Spooler under a new name,
 * registers the job with the server, and hands it to OfflineHandler when registration fails.
 */
using System;
using System.IO;
using NLog;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Lpd.Common;
using ZenmeBex.Lpd.Handler;
using ZenmeBex.PrintingNode.DataLoader;

namespace ZenmeBex.PrintingNode
{
	internal class ZenmeBexHandler : HandlerInterface
	{
		private readonly IDataProvider _provider;
		private readonly OfflineHandler _offline;
		private readonly Logger _log = LogManager.GetCurrentClassLogger();

		public ZenmeBexHandler(IDataProvider provider, OfflineHandler offline)
		{
			_provider = provider;
			_offline = offline;
		}

		public bool Process(PrintJob printJob)
		{
			var result = false;
			if (printJob != null
				&& printJob.ControlFile != null
				&& printJob.DataFile != null)
			{
				// The new name is a timestamp, six hex characters of a new GUID, and the extension
				// for the job's page description language.
				var filename = $"{DateTime.Now:yyyyMMddHHmmss}-{Guid.NewGuid().ToString("N").Substring(0,6)}.{PdlHelper.ToExtension(printJob.DataFile.Pdl)}";
				File.Move(printJob.DataFile.Filename, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Spooler", filename));
				printJob.DataFile.Filename = filename;
				result = _provider.RegisterJob(printJob);
				if (!result)
				{
					_log.Warn("Couldn't register job {0} for {1}", printJob.Name, printJob.Owner);
					_offline.Add(printJob);
					// Returns true after a failed registration, because the job is now held
					// offline; false comes only from a job missing its control or data file.
					result = true;
				}
			}
			return result;
		}
	}
}
