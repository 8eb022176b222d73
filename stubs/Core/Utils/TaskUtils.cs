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

        /// <summary>A token source cancelled when the task completes (123's gift awaiter stops waiting on its timeout).</summary>
        public static CancellationTokenSource CancelOnTaskCompletedSource(Task task)
        {
            var source = new CancellationTokenSource();
            task.ContinueWith(_ => source.Cancel(), TaskContinuationOptions.ExecuteSynchronously);
            return source;
        }

        public static Task Run(Action action) => Task.Run(action);

        /// <summary>Work that makes a value (a view made off the caller's thread).</summary>
        public static Task<T> Run<T>(Func<T> function) => Task.Run(function);

        /// <summary>Asynchronous work: the task ends when the work's own task has.</summary>
        public static Task Run(Func<Task> function) => Task.Run(function);

        /// <summary>Long work (a machine's loading, which must run on the game thread) queued to the caller's thread (its
        /// synchronization context, when it has one) after what it is doing now.</summary>
        public static Task RunLong(Action action) =>
            Task.Factory.StartNew(action, CancellationToken.None, TaskCreationOptions.LongRunning,
                SynchronizationContext.Current != null ? TaskScheduler.FromCurrentSynchronizationContext() : TaskScheduler.Default);

        public static Task<T> Run<T>(Func<Task<T>> function, CancellationToken token) => Task.Run(function, token);

        public static Task Run(Action action, CancellationToken token) => Task.Run(action, token);

        /// <summary>Completes when the event (subscribed with subscribe) is next raised; cancelled when the token ends first.
        /// The handler is unsubscribed either way.</summary>
        public static Task FromEvent(Action<Action> subscribe, Action<Action> unsubscribe, CancellationToken token)
        {
            var done = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            CancellationTokenRegistration registration = default(CancellationTokenRegistration);
            Action handler = null;
            handler = () =>
            {
                unsubscribe(handler);
                registration.Dispose();
                done.TrySetResult(true);
            };
            subscribe(handler);
            registration = token.Register(() =>
            {
                unsubscribe(handler);
                done.TrySetCanceled(token);
            });
            return done.Task;
        }

        /// <summary>As FromEvent, the handler of the event's own delegate type (one without arguments, 125/Adventures' map
        /// scroll).</summary>
        public static Task FromEvent<TDelegate>(Action<TDelegate> subscribe, Action<TDelegate> unsubscribe) where TDelegate : Delegate
        {
            var done = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            TDelegate handler = null;
            Action raised = () =>
            {
                unsubscribe(handler);
                done.TrySetResult(true);
            };
            handler = (TDelegate)Delegate.CreateDelegate(typeof(TDelegate), raised.Target, raised.Method);
            subscribe(handler);
            return done.Task;
        }

        /// <summary>As FromEvent, with no token: the task ends only when the event is raised.</summary>
        public static Task FromEvent(Action<Action> subscribe, Action<Action> unsubscribe) =>
            FromEvent(subscribe, unsubscribe, CancellationToken.None);

        /// <summary>As FromEvent, for an event with an argument: the task gives the argument it was raised with.</summary>
        public static Task<T> FromEvent<T>(Action<Action<T>> subscribe, Action<Action<T>> unsubscribe, CancellationToken token)
        {
            var done = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
            CancellationTokenRegistration registration = default(CancellationTokenRegistration);
            Action<T> handler = null;
            handler = value =>
            {
                unsubscribe(handler);
                registration.Dispose();
                done.TrySetResult(value);
            };
            subscribe(handler);
            registration = token.Register(() =>
            {
                unsubscribe(handler);
                done.TrySetCanceled(token);
            });
            return done.Task;
        }

        /// <summary>Waits for the task, taking an exception of the given type as its end.</summary>
        public static async Task Ignore<TException>(this Task task) where TException : Exception
        {
            try
            {
                await task;
            }
            catch (TException)
            {
            }
        }
    }
}
