// Stand-in for the engine's marshalling helpers (Monosyne.Threading.ThreadEnvironmentExtensions): run work on a
// thread environment's thread; the task ends when the work has run there (with its exception, if it threw).
using System;
using System.Threading.Tasks;

namespace Monosyne.Threading
{
    public static class ThreadEnvironmentExtensions
    {
        /// <summary>Runs the action on the environment's thread: at once when called there, else posted to it.</summary>
        public static Task MarshalAsync(this global::Core.Threading.IThreadEnvironment environment, Action action) =>
            environment.MarshalAsync(() =>
            {
                action();
                return Task.CompletedTask;
            });

        /// <summary>Runs the action with the state on the environment's thread.</summary>
        public static Task MarshalAsync<TState>(this global::Core.Threading.IThreadEnvironment environment, Action<TState> action, TState state) =>
            environment.MarshalAsync(() => action(state));

        /// <summary>Runs the action on the environment's thread: at once when called there, else posted to it (not awaited).</summary>
        public static void Marshal(this global::Core.Threading.IThreadEnvironment environment, Action action)
        {
            if (environment.IsCurrentThread)
                action();
            else
                environment.Post(action);
        }

        /// <summary>Runs the action on the game's thread (as MarshalAsync on its thread environment).</summary>
        public static Task MarshalAsync(this Game game, Action action) => game.GameThreadEnvironment.MarshalAsync(action);

        /// <summary>Starts the work on the environment's thread; the task ends when the work's task does.</summary>
        public static Task MarshalAsync(this global::Core.Threading.IThreadEnvironment environment, Func<Task> work)
        {
            if (environment.IsCurrentThread)
                return Run(work);
            var done = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            environment.Post(() => Run(work).ContinueWith(task =>
            {
                if (task.IsFaulted)
                    done.TrySetException(task.Exception.InnerExceptions);
                else if (task.IsCanceled)
                    done.TrySetCanceled();
                else
                    done.TrySetResult(true);
            }, TaskContinuationOptions.ExecuteSynchronously));
            return done.Task;
        }

        private static Task Run(Func<Task> work)
        {
            try
            {
                return work() ?? Task.CompletedTask;
            }
            catch (Exception e)
            {
                return Task.FromException(e);
            }
        }
    }
}
