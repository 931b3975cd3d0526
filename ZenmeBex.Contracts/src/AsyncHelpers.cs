using System;
using System.Threading.Tasks;

namespace ZenmeBex
{
    /// <summary>
    /// Runs an asynchronous call to its end from synchronous code. The call runs on the thread
    /// pool, so a caller's synchronization context cannot deadlock it; its exception is rethrown
    /// as it was thrown.
    /// </summary>
    public static class AsyncHelpers
    {
        public static void RunSync(Func<Task> task)
        {
            Task.Run(task).GetAwaiter().GetResult();
        }

        public static T RunSync<T>(Func<Task<T>> task)
        {
            return Task.Run(task).GetAwaiter().GetResult();
        }
    }
}
