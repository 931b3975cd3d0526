/*
 * Keeps print jobs that the server could not register and retries them later. On construction it
 * reloads jobs saved as JSON files in the Spooler folder, and starts a five-minute timer if any
 * exist. Add first asks the client over TCP: a release decision prints the job directly on the
 * chosen device; otherwise the job is queued, saved to disk and the timer started. Each Redeliver
 * tick re-registers queued jobs while the server reports being online, deletes the files of
 * accepted jobs, and stops the timer once the queue is empty.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Timers;
using Newtonsoft.Json;
using NLog;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Enums;
using ZenmeBex.Ipp;
using ZenmeBex.Lpd.Common;
using ZenmeBex.PrintingNode.DataLoader;
using ZenmeBex.PrintingNode.Helpers;

namespace ZenmeBex.PrintingNode
{
	internal class OfflineHandler
	{
		private readonly IDataProvider _provider;
		private readonly UsedDevices _devices;
		private readonly Logger _log = LogManager.GetCurrentClassLogger();

		/// <summary>
		/// Not readonly because Redeliver swaps in a fresh list under _jobsLock.
		/// </summary>
		private List<PrintJob> _jobs = new List<PrintJob>();
		private readonly object _jobsLock = new object();

		private readonly Timer _timer = new Timer();

		public OfflineHandler(IDataProvider provider, UsedDevices usedDevices)
		{
			_timer.Interval = new TimeSpan(0, 5, 0).TotalMilliseconds;
			_timer.Elapsed += Redeliver;

			_provider = provider;
			_devices = usedDevices;
			LoadDataFromOfflineStorage();
			if (_jobs.Count > 0)
			{
				_timer.Start();
			}

		}

		private static string SpoolerDir()
		{
			return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Spooler");
		}

		/// <summary>
		/// Each JSON file becomes one queued job. This runs from the constructor before the timer
		/// starts, so no lock is taken.
		/// </summary>
		private void LoadDataFromOfflineStorage()
		{
			var files = Directory.GetFiles(SpoolerDir(), "*.json");

			foreach (var file in files)
			{
				_jobs.Add(JsonConvert.DeserializeObject<PrintJob>(File.ReadAllText(file)));
			}
		}


		/// <summary>
		/// The file is named after the data file: a data file "X.ps" is saved as "X.ps.json", and
		/// RemoveFromOfflineStorage rebuilds that same name to delete it.
		/// </summary>
		private void StoreDataToOfflineStorage(PrintJob job)
		{
			File.WriteAllText(Path.Combine(SpoolerDir(), string.Format("{0}.json", job.DataFile.Filename)), JsonConvert.SerializeObject(job));
		}

		public void Add(PrintJob printJob)
		{
			var decision = new ClientTcp().AskClient(printJob.ControlFile.HostName, printJob.SourceIp, _devices.AsDevices());
			if (decision.Release)
			{
				ReleaseJob(printJob, decision.Ip);
			}
			else
			{
				lock (_jobsLock)
				{
					_jobs.Add(printJob);
					StoreDataToOfflineStorage(printJob);
					if (!_timer.Enabled)
						_timer.Start();
				}
			}

		}

		/// <summary>
		/// Prints only when the data file exists in Spooler and the ip matches a used device;
		/// otherwise it just logs, and the job is neither printed nor queued. The device's delivery
		/// type selects the printing path, and delivery errors are logged rather than rethrown.
		/// </summary>
		private void ReleaseJob(PrintJob printJob, string ip)
		{
			var device = _devices.Select(ip);
			var path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Spooler", printJob.DataFile.Filename ?? "wtf");

			if (File.Exists(path) && device != null)
			{
				var copy = new Copy()
				{
					Device = device,
					User = new User()
					{
						Name = printJob.Owner,
						Surname = string.Empty,
					},
					Job = new ZenmeBex.Contracts.Entities.Job()
					{
						DataFile = path,
						Title = printJob.Name
					}
				};

				_log.Info("Releasing of job {0} on device {1} by user {2} during offline mode.", copy.Job.Title, copy.Device.Name, copy.User.UserName);
				try
				{
					switch (device.DeliveryType)
					{
						case DeliveryType.Ipp:
						case DeliveryType.IppNoChunk:
						case DeliveryType.Ipps:
							copy.Name = IppHelper.Print(copy, null, 5, false);
							break;
						case DeliveryType.JetDirect:
							JetDirect.Print(copy, null, false);
							break;
						case DeliveryType.Lpr:
							copy.User.Credentials = new List<Credential>();
							copy.User.Credentials.Add(new Credential(CredentialType.CertificateSerialNumber, printJob.Owner));
							LprWrapper.Print(copy, null, true);
							break;
						default:
							_log.Error("Unknown delivery method for offline mode {0}", device.DeliveryType);
							break;
					}
				}
				catch (Exception e)
				{
					_log.Error("Cannot deliver job!", e);
				}

			}
			else
			{
				_log.Info("Path {0} doesn't exists or selected device is not available.", path);
			}
		}


		public void Redeliver(object state, ElapsedEventArgs elapsedEventArgs)
		{
			if (_jobs.Count > 0 && IsOnline())
			{
				_log.Info("Trying to redeliver {0} jobs.", _jobs.Count);
				List<PrintJob> jobsOffline;
				lock (_jobsLock)
				{
					// The list is swapped out under the lock, so registration calls run outside it
					// while Add appends to the new list. Jobs the server rejects are added back to
					// that new list.
					jobsOffline = _jobs;
					_jobs = new List<PrintJob>();
				}
				foreach (var job in jobsOffline)
				{
					if (_provider.RegisterJob(job))
					{
						// job was delivered to zenmebex server... we can delete it from offline storage
						RemoveFromOfflineStorage(job);
					}
					else
					{
						lock (_jobsLock)
						{
							_jobs.Add(job);
						}
					}
				}
			}

			// This check also runs on offline ticks, but it stops the timer only when no job is
			// waiting.
			lock (_jobsLock)
			{
				if (_jobs.Count == 0)
				{
					_timer.Stop();
				}
			}
		}

		private bool IsOnline()
		{
			return _provider.CheckServerStatus();
		}

		private void RemoveFromOfflineStorage(PrintJob job)
		{
			File.Delete(Path.Combine(SpoolerDir(), string.Format("{0}.json", job.DataFile.Filename)));
		}
	}
}
