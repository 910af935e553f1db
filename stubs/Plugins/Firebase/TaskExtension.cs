// Stand-in for the Firebase SDK for Unity: Firebase.Extensions.ContinueWithOnMainThread (runs at once on the caller's thread).
using System;
using System.Threading.Tasks;

namespace Firebase.Extensions
{
    public static class TaskExtension
    {
        /// <summary>
        /// The stand-in's tasks are already completed, so the continuation runs before this returns, on the calling
        /// (main) thread. An exception it throws ends up in the returned task, as in the SDK, and is also written to
        /// the error output so that it is not lost.
        /// </summary>
        public static Task ContinueWithOnMainThread<T>(this Task<T> task, Action<Task<T>> continuation)
        {
            if (!task.IsCompleted)
            {
                return task.ContinueWith(continuation);
            }
            try
            {
                continuation(task);
                return Task.CompletedTask;
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("ContinueWithOnMainThread: " + e);
                return Task.FromException(e);
            }
        }
    }
}
