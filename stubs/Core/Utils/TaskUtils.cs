// Stand-in for the framework's task helpers (Core.Utils.TaskUtils): work run on the thread pool.
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Core.Utils
{
    public static class TaskUtils
    {
        /// <summary>A task done with no result (a null object, so it stands for a command's task too).</summary>
        public static Task<object> CompletedTask { get; } = Task.FromResult<object>(null);

        public static Task Run(Action action) => Task.Run(action);

        public static Task<T> Run<T>(Func<Task<T>> function, CancellationToken token) => Task.Run(function, token);
    }
}
