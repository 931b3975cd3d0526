// Stand-in for Box.V2: runs an asynchronous call to completion from synchronous code.
using System;
using System.Threading.Tasks;

namespace Box.V2.Utility
{
    public static class AsyncHelpers
    {
        /// <summary>Runs the task off the caller's synchronization context; its own exception is rethrown.</summary>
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
