using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace ZenmeBex.Ocr.Core.Utils
{
	/// <summary>
	/// Runs queued tasks on at most _maxDegreeOfParallelism thread-pool workers, each draining the
	/// shared queue in FIFO order.
	/// </summary>
	public class LimitedConcurrencyLevelTaskScheduler : TaskScheduler
	{
		/// <summary>
		/// Per-thread flag, true only while a worker of this scheduler runs; inlining is allowed
		/// only then.
		/// </summary>
		[ThreadStatic]
		private static bool _currentThreadIsProcessingItems;
		private readonly LinkedList<Task> _tasks = new LinkedList<Task>();
		private readonly int _maxDegreeOfParallelism;
		private int _delegatesQueuedOrRunning;

		public LimitedConcurrencyLevelTaskScheduler(int maxDegreeOfParallelism)
		{
			if ( maxDegreeOfParallelism < 1 ) throw new ArgumentOutOfRangeException(nameof(maxDegreeOfParallelism));
			_maxDegreeOfParallelism = maxDegreeOfParallelism;
		}

		protected sealed override void QueueTask(Task task)
		{
			//When a new Task is queued, it is added to the list of tasks to be processed, 
			//and it is potentially scheduled for execution based on the _delegatesQueuedOrRunning
			//showing how many tasks are already executed.

			// Add the task to the list of tasks to be processed.  If there aren't enough
			// delegates currently queued or running to process tasks, schedule another.
			lock ( _tasks )
			{
				_tasks.AddLast(task);
				// Enough workers are already draining the queue and will pick this task up, so no
				// new worker is started.
				if ( _delegatesQueuedOrRunning >= _maxDegreeOfParallelism ) return;
				++_delegatesQueuedOrRunning;
				NotifyThreadPoolOfPendingWork();
			}
		}

		private void NotifyThreadPoolOfPendingWork()
		{
			//Once a Task is scheduled for execution, using the ThreadPool, the scheduler takes the next Task from its list and executes it. 
			//Once the task is completed, the scheduler checks the list
			//for the next tasks and executes them as well. Once there are no
			//more tasks in the queue, the scheduler puts itself to sleep, so it can be scheduled the next time a new Task is added to the list.
			ThreadPool.UnsafeQueueUserWorkItem(_ =>
			{ // Note that the current thread is now processing work items. 
				// This is necessary to enable inlining of tasks into this thread.
				_currentThreadIsProcessingItems = true;
				try
				{
					// Process all available items in the queue.
					while ( true )
					{
						Task item;
						lock ( _tasks )
						{
							// When there are no more items to be processed, note that we're done
							// processing, and get out.
							if ( _tasks.Count == 0 )
							{
								// The counter is decremented under the same lock that saw the
								// queue empty, so a concurrent QueueTask either finds this worker
								// still counted or starts a new one; no task is stranded.
								--_delegatesQueuedOrRunning;
								return;
							}

							// Get the next item from the queue
							item = _tasks.First.Value;
							_tasks.RemoveFirst();
						}

						// Execute the task we pulled out of the queue
						TryExecuteTask(item);
					}
				}
				finally { _currentThreadIsProcessingItems = false; }
			}, null);
		}

		protected sealed override bool TryExecuteTaskInline(Task task, bool taskWasPreviouslyQueued)
		{
			// If this thread isn't already processing a task, we don't support inlining
			if ( !_currentThreadIsProcessingItems ) return false;

			// If the task was previously queued, remove it from the queue
			if ( taskWasPreviouslyQueued )
			{
				// A queued task is inlined only if it is still in the list, so it cannot also run
				// on a worker.
				return TryDequeue(task) && base.TryExecuteTask(task);
			}
			else
				return base.TryExecuteTask(task);
		}

		protected sealed override bool TryDequeue(Task task)
		{
			lock ( _tasks ) return _tasks.Remove(task);
		}

		public sealed override int MaximumConcurrencyLevel => _maxDegreeOfParallelism;

		protected sealed override IEnumerable<Task> GetScheduledTasks()
		{
			bool lockTaken = false;
			try
			{
				// Non-blocking: for debuggers only, so it throws NotSupportedException rather than
				// wait on the lock.
				Monitor.TryEnter(_tasks, ref lockTaken);
				if ( lockTaken ) return _tasks;
				throw new NotSupportedException();
			}
			finally
			{
				if ( lockTaken ) Monitor.Exit(_tasks);
			}
		}
	}
}
