/*
 * Keeps an in-memory registry of OCR tasks keyed by Guid, and each task has a job directory under
 * TasksDirectory. Initialize must run once before Instance is used, and it rebuilds the registry
 * from each subdirectory's metadata.json. A task is created as Submitted, ExecuteTask moves it to
 * Queued and runs it on a factory whose scheduler caps concurrent work, and it is later removed
 * along with its directory. Access to the dictionary locks on the dictionary itself, and a task's
 * status change locks on that task.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using NLog;
using ZenmeBex.Ocr.Core.Extensions;
using ZenmeBex.Ocr.Core.Utils;
using ZenmeBex.Ocr.Model;

namespace ZenmeBex.Ocr.Core
{
	public class TaskManager
	{
		private readonly Logger _logger;
		private readonly Dictionary<Guid, TaskMetadata> _tasks;
		private readonly TaskFactory _factory;

		public string TessdataDirectory { get; }
		public string TasksDirectory { get; }

		private TaskManager(string tessdataDirectory, string tasksDirectory, Dictionary<Guid, TaskMetadata> tasks, int maxConcurrentTasks)
		{
			_logger = LogManager.GetCurrentClassLogger();
			TessdataDirectory = tessdataDirectory;
			TasksDirectory = tasksDirectory;
			_tasks = tasks;
			// A maxConcurrentTasks below 1 makes the scheduler constructor throw
			// ArgumentOutOfRangeException.
			var sched = new LimitedConcurrencyLevelTaskScheduler(maxConcurrentTasks);
			_factory = new TaskFactory(sched);
		}

		public static TaskManager Instance
		{
			get
			{
				if ( _instance != null ) return _instance;
				throw new InvalidOperationException("Not initialized");
			}
		}

		private static TaskManager _instance;

		public static void Initialize(string tessdataDirectory, string tasksDirectory, int maxConcurrentTasks)
		{
			if ( _instance != null ) throw new InvalidOperationException("Already initialized");

			var logger = LogManager.GetCurrentClassLogger();
			logger.Info("Initializing task manager");

			var tasks = new Dictionary<Guid, TaskMetadata>();
			
			if ( !Directory.Exists(tasksDirectory) )
			{
				Directory.CreateDirectory(tasksDirectory);
			}
			else
			{
				// Each subdirectory is treated as one task. A directory without metadata.json is
				// deleted outright. A directory whose metadata fails to load, or whose Id is
				// already registered, is logged and left on disk.
				foreach ( var dir in Directory.GetDirectories(tasksDirectory) )
				{
					try
					{
						logger.Trace("Loading task metadata in " + dir);

						var metadataFilePath = Path.Combine(dir, "metadata.json");
						if (! File.Exists(metadataFilePath))
						{
							Directory.Delete(dir, true);
							continue;
						}
						var task = TaskMetadataHelper.Load(metadataFilePath);
						tasks.Add(task.Id, task);
					}
					catch ( Exception ex )
					{
						logger.Error(ex, $"Failed to load task in directory {dir}");
					}
				}
			}
			
			logger.Info("Found " + tasks.Count + " tasks");

			_instance = new TaskManager(tessdataDirectory, tasksDirectory, tasks, maxConcurrentTasks);
		}


		// Creates new data for task and initialize job directory
		public TaskMetadata CreateTask()
		{
			TaskMetadata result;
			lock ( _tasks )
			{
				// Get unused guid
				Guid guid;
				do
				{
					guid = Guid.NewGuid();
				} while ( _tasks.ContainsKey(guid) );
				_logger.Info("Creating new task " + guid);

				// Create metadata and add to list
				var now = DateTime.UtcNow;
				result = new TaskMetadata
				{
					Id = guid,
					Status = Status.Submitted,
					RegistrationTimeUtc = now,
					StatusChangeTimeUtc = now
				};
				_tasks.Add(result.Id, result);
			}
			// Save metadata
			Directory.CreateDirectory(result.GetJobDirectoryPath());
			result.Save();

			return result;
		}

		public TaskMetadata GetTaskOrNull(Guid taskId)
		{
			TaskMetadata result;
			// Returns null for an unknown Id; reads _tasks under its lock.
			lock ( _tasks ) _tasks.TryGetValue(taskId, out result);
			return result;
		}

		public void ExecuteTask(Guid taskId, TaskSettings settings, Func<TaskMetadata, Task> clientCallback)
		{
			if ( clientCallback == null ) throw new ArgumentNullException(nameof(clientCallback));

			TaskMetadata task;
			lock ( _tasks ) task = _tasks[taskId];
			// An unknown taskId throws KeyNotFoundException from the indexer above. Locking on the
			// task makes the Submitted check and the switch to Queued one step, so two concurrent
			// calls schedule a task at most once and the second call throws.
			lock ( task )
			{
				if ( task.Status == Status.Submitted )
				{
					_logger.Info("Scheduling task {0} for execution", taskId);
					task.SetStatus(Status.Queued);
					task.Settings = settings;
					task.Save();

					_factory.StartNew(() => TaskProcessor.ProcessTaskAsync(task, clientCallback));
				}
				else throw new InvalidOperationException("Task already queued");
			}
		}

		public void DeleteOldTasks()
		{
			// Example: called at 12:00 UTC, the limit is 12:00 UTC the previous day, so a task
			// whose status changed 25 hours ago is deleted and one changed 23 hours ago is kept.
			var limit = DateTime.UtcNow.AddDays(-1);
			DeleteOldTasks(limit);
		}

		public void DeleteOldTasks(DateTime limit)
		{
			List<KeyValuePair<Guid, TaskMetadata>> oldTasks;
			lock ( _tasks ) oldTasks = _tasks.Where(i => i.Value.StatusChangeTimeUtc < limit).ToList();
			foreach ( var task in oldTasks )
			{
				try
				{
					DeleteTask(task.Key);
				}
				catch ( Exception ex )
				{
					_logger.Error(ex, "Failed to delete old task " + task.Key);
				}
			}
		}

		public void DeleteTask(Guid id)
		{
			_logger.Info("Deleting task " + id);
			lock ( _tasks )
			{
				if ( _tasks.TryGetValue(id, out var task) )
				{
					// The directory is removed before the entry. If Directory.Delete throws, the
					// task stays registered and the exception reaches the caller.
					Directory.Delete(task.GetJobDirectoryPath(), true);
					_tasks.Remove(task.Id);
				}
				else
					_logger.Error("Failed to delete old task " + id);
			}
		}
	}
}
