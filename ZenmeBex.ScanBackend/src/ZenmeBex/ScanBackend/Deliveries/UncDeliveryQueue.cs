using NLog;
using ZenmeBex.Contracts.HelperObjects;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;

namespace ZenmeBex.ScanBackend.Deliveries {
	/// <summary>
	/// One queue for the whole process. Tasks run one at a time on the thread that found the queue
	/// idle.
	/// </summary>
	public class UncDeliveryQueue {
		private Logger _log = LogManager.GetCurrentClassLogger();

		public static UncDeliveryQueue Instance = new UncDeliveryQueue();

		private ConcurrentQueue<UncDeliveryTask> _queue = new ConcurrentQueue<UncDeliveryTask>();
		private AtomicBoolean _running = new AtomicBoolean();

		public void Add(UncDeliveryTask task) {
			_queue.Enqueue(task);

			// Only the caller that flips the flag from false to true drains the queue,
			// synchronously on its own thread. Other callers just enqueue and return.
			if (_running.FalseToTrue()) {
				RunDelivery();
			} else {
				_log.Debug("Queue contains {0} tasks for processing...", _queue.Count);
			}
		}

		public void RunDelivery() {
			_log.Debug("Start of queue delivery");
			UncDeliveryTask task = null;
			bool dequeued;

			do {
				// The flag drops back to false once the queue is found empty. That ends the loop,
				// unless a task arrived meanwhile and the flag is claimed again, and lets the next
				// Add start a new run.
				dequeued = _queue.TryDequeue(out task);
				_running.Value = dequeued;

				if (dequeued) {
					try {
						Deliver(task);
					} catch (Exception ex) {
						_log.Error("Cannot deliver UNC task..", ex);
					} finally {
						// Signalled whether delivery succeeded or threw, so a waiting caller is
						// always released.
						task.Notifier.Set();
					}
				}
			} while (dequeued || (!_queue.IsEmpty && _running.FalseToTrue()));

			_log.Debug("Delivery queue is empty.. end");
		}

		/// <summary>
		/// Connects at the task path. When refused, it maps through DFS if configured, or else
		/// moves up one directory and remembers the skipped names. This repeats until a connection
		/// succeeds or the path stops changing.
		/// </summary>
		public void Deliver(UncDeliveryTask task) {
			using (UNCAccessWithCredentials2 unc = new UNCAccessWithCredentials2(task.Config.NetUseUserFormat)) {
				string path = task.Path;
				string pathAccessed; // path for which we get access (can be on the path higher in the resource tree => path containing this path)
				string pathRest = null; // rest of the path needed to get the real path
				bool unauthorizedError;

				do {
					// Save accessed path
					pathAccessed = path;

					unauthorizedError = !unc.NetUseWithCredentials(pathAccessed, task.Config.Login, task.Config.Domain, task.Config.Password);

					// A path with no parent cannot be climbed, so the path stays the same and the
					// loop ends with the error.
					if (unauthorizedError && Directory.GetParent(pathAccessed) != null) {
						// Gets path to dfs share if exists
						string dfsPath = task.Config.IsDfs ? DfsInfo.GetDfsInfo(pathAccessed) : null;

						if (dfsPath != null) {
							// A trailing backslash is cut off, e.g. \\srv\dfs\ becomes \\srv\dfs.
							path = dfsPath.EndsWith(@"\") ? dfsPath.Substring(0, dfsPath.Length - 1) : dfsPath;

							_log.Trace("Using DFS mapping from {0} to {1}", pathAccessed, path);
						} else {
							DirectoryInfo dir = new DirectoryInfo(pathAccessed);

							// Add path part which was not used for accessing and remove leading back slash
							pathRest = pathRest != null ? Path.Combine(dir.Name, pathRest) : dir.Name;
							path = dir.Parent != null ? dir.Parent.FullName : pathAccessed;
						}
					}
				} while (unauthorizedError && path != pathAccessed);

				// Combine accessed path with rest of the path (if needed)
				if (pathRest != null) {
					// Rebuilds the real target under the connected root, e.g. \\srv\share plus
					// "a\b".
					pathAccessed = Path.Combine(pathAccessed, pathRest);
				}

				if (!unauthorizedError) {
					Deliver(pathAccessed, task);
				} else {
					_log.Error("Authentication for user {0} and domain {1} wasn't successful! Error code: {2}.", task.Config.Login, task.Config.Domain, unc.LastError);
				}
			}
		}

		private void Deliver(string path, UncDeliveryTask task) {
			if (!Directory.Exists(path)) {
				Directory.CreateDirectory(path);
			}

			foreach (ScanBlock block in task.Blocks) {
				// The stored name can differ from the requested one when a numbered copy was made.
				block.Filename = Move(block.FilePath, Path.Combine(path, block.Filename), path, task.Config.Overwrite);

				if (block.MetadataPath != null) {
					// Metadata is always overwritten, unlike the scanned file.
					File.Copy(block.MetadataPath, Path.Combine(path, block.MetadataFilename), true);
				}
			}
		}

		private string Move(string src, string dst, string path, bool overwrite) {
			string currentDst = dst;

			// Solve conflict of the file names
			if (File.Exists(dst) && !overwrite) {
				int i = 0;
				string filename = Path.GetFileNameWithoutExtension(dst) ?? String.Empty;
				string extension = Path.GetExtension(dst) ?? String.Empty;

				do {
					i++;
					currentDst = Path.Combine(path, String.Format("{0}_{1:000}{2}", filename, i, extension));
				} while (File.Exists(currentDst));
			}

			_log.Trace("Copying file {0} to {1}", src, currentDst);
			// Overwriting is allowed here because either the config permits it or the name was
			// just checked as free.
			File.Copy(src, currentDst, true);

			return Path.GetFileName(currentDst);
		}
	}
}
