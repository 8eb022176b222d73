// Stand-in for the framework's task flow helpers (SF.Common.Observable and its task extensions): FromAsync starts the
// work at once and gives its task; Then runs the next step on the result, ThenIf only when the result allows it; Catch
// hands a failure to a handler instead of letting it escape.
using System;
using System.Threading;
using System.Threading.Tasks;

namespace SF.Common
{
    public static class Observable
    {
        /// <summary>Starts the work now; a failure, even a synchronous one, is in the returned task.</summary>
        public static Task<T> FromAsync<T>(Func<Task<T>> work)
        {
            try
            {
                return work();
            }
            catch (Exception e)
            {
                return Task.FromException<T>(e);
            }
        }

        /// <summary>Runs the action now; its failure, if any, is in the returned task.</summary>
        public static Task<Monosyne.Unit> FromAction(Action action)
        {
            try
            {
                action();
                return Task.FromResult(Monosyne.Unit.Nothing);
            }
            catch (Exception e)
            {
                return Task.FromException<Monosyne.Unit>(e);
            }
        }
    }

    public static class TaskExtensions
    {
        /// <summary>
        /// Once the token is cancelled (the flow's owner has stopped), the flow goes no further: the step's task never
        /// ends, so an owner awaiting it in an async void handler is left waiting rather than failed.
        /// </summary>
        private static Task StopIfCancelled(CancellationToken token) =>
            token.IsCancellationRequested ? new TaskCompletionSource<bool>().Task : Task.CompletedTask;

        /// <summary>The given scheduler, else the caller's: the synchronization context it runs on (the game's thread), if any.</summary>
        private static TaskScheduler Callers(TaskScheduler scheduler) =>
            scheduler ?? (SynchronizationContext.Current != null ? TaskScheduler.FromCurrentSynchronizationContext() : TaskScheduler.Current);

        /// <summary>Runs a step on the given scheduler (on the caller's when none is given), while the token allows it (the flow stops once it is cancelled).</summary>
        private static Task<TResult> OnScheduler<TResult>(Func<Task<TResult>> step, CancellationToken token, TaskScheduler scheduler)
        {
            return Task.Factory.StartNew(() => token.IsCancellationRequested ? new TaskCompletionSource<TResult>().Task : step(),
                CancellationToken.None, TaskCreationOptions.None, Callers(scheduler)).Unwrap();
        }

        /// <summary>Lets the task run on without waiting for it; a failure (other than a cancellation) is logged, not lost.</summary>
        public static void RunTask(this Task task)
        {
            task.ContinueWith(t => Console.Error.WriteLine($"[RunTask] {t.Exception?.GetBaseException()}"),
                CancellationToken.None, TaskContinuationOptions.OnlyOnFaulted, TaskScheduler.Default);
        }

        /// <summary>As Then with the next asynchronous step, run on the given scheduler.</summary>
        public static async Task<TResult> Then<T, TResult>(this Task<T> task, Func<T, Task<TResult>> next, CancellationToken token, TaskScheduler scheduler)
        {
            var result = await task;
            await StopIfCancelled(token);
            return await OnScheduler(() => next(result), token, scheduler);
        }

        /// <summary>As Then with the last asynchronous step, run on the given scheduler.</summary>
        /// <summary>The next step on the task's result, on the scheduler given (the caller's); stopped once the token is cancelled.</summary>
        public static Task<TResult> Then<T, TResult>(this Task<T> task, Func<T, TResult> next, CancellationToken token, TaskScheduler scheduler) =>
            task.Then(next, token);

        public static async Task<Monosyne.Unit> Then<T>(this Task<T> task, Func<T, Task> last, CancellationToken token, TaskScheduler scheduler)
        {
            var result = await task;
            await StopIfCancelled(token);
            return await OnScheduler(async () => { await last(result); return Monosyne.Unit.Nothing; }, token, scheduler);
        }

        /// <summary>As Then with the last step once the task is done (its result not needed), run on the given scheduler.</summary>
        [System.Runtime.CompilerServices.OverloadResolutionPriority(-1)]
        public static async Task<Monosyne.Unit> Then<T>(this Task<T> task, Action last, CancellationToken token, TaskScheduler scheduler)
        {
            await task;
            await StopIfCancelled(token);
            return await OnScheduler(() => { last(); return Task.FromResult(Monosyne.Unit.Nothing); }, token, scheduler);
        }

        /// <summary>As Select, the value made on the given scheduler.</summary>
        public static async Task<TResult> Select<TResult>(this Task task, Func<TResult> selector, CancellationToken token, TaskScheduler scheduler)
        {
            await task;
            await StopIfCancelled(token);
            return await OnScheduler(() => Task.FromResult(selector()), token, scheduler);
        }

        /// <summary>A failure of the given kind handed to the handler on the given scheduler (else the current one), whose task stands for the result.</summary>
        public static async Task<T> Catch<T, TException>(this Task<T> task, Func<TException, Task<T>> onError, CancellationToken token, TaskScheduler scheduler = null)
            where TException : Exception
        {
            try
            {
                return await task;
            }
            catch (TException e)
            {
                return await OnScheduler(() => onError(e), token, scheduler);
            }
        }

        /// <summary>A failure of the given kind handed to the handler on the given scheduler; the task then ends.</summary>
        public static async Task Catch<TException>(this Task task, Action<TException> onError, CancellationToken token, TaskScheduler scheduler)
            where TException : Exception
        {
            try
            {
                await task;
            }
            catch (TException e)
            {
                await OnScheduler(() => { onError(e); return Task.FromResult(Monosyne.Unit.Nothing); }, token, scheduler);
            }
        }

        /// <summary>The task's result; once the token is cancelled, an OperationCanceledException instead (without waiting for the task).</summary>
        public static async Task<T> ThrowIfCancelled<T>(this Task<T> task, CancellationToken token)
        {
            var cancelled = new TaskCompletionSource<bool>();
            using (token.Register(() => cancelled.TrySetResult(true)))
            {
                await Task.WhenAny(task, cancelled.Task);
            }
            token.ThrowIfCancellationRequested();
            return await task;
        }

        /// <summary>The task done; once the token is cancelled, an OperationCanceledException instead (without waiting for the task).</summary>
        public static async Task ThrowIfCancelled(this Task task, CancellationToken token)
        {
            await ThrowIfCancelled(task.ContinueWith(t => { t.GetAwaiter().GetResult(); return true; }, TaskScheduler.Default), token);
        }

        /// <summary>
        /// The task's result, the task run again after the timeout (seconds) while it gives nothing (null), as many times
        /// as the retries allow; null when every run gave nothing or once the token is cancelled.
        /// </summary>
        public static async Task<T> ExecuteTaskWithRetriesAfterTimeout<T>(Func<Task<T>> task, int retries, int timeoutSec,
            CancellationToken token, XLog.Logger log) where T : class
        {
            for (var attempt = 0; ; attempt++)
            {
                var result = await task();
                if (result != null || attempt >= retries || token.IsCancellationRequested)
                    return token.IsCancellationRequested ? null : result;
                log?.Info($"Nothing yet, trying again in {timeoutSec} s ({attempt + 1} of {retries}).");
                try
                {
                    await Task.Delay(TimeSpan.FromSeconds(timeoutSec), token);
                }
                catch (OperationCanceledException)
                {
                    return null;
                }
            }
        }

        /// <summary>The next step on the task's result; stopped once the token is cancelled.</summary>
        public static async Task<TResult> Then<T, TResult>(this Task<T> task, Func<T, TResult> next, CancellationToken stopToken = default(CancellationToken))
        {
            var result = await task;
            await StopIfCancelled(stopToken);
            return next(result);
        }

        /// <summary>The task's result, or the given value after a failure of the given kind has been handed to onError (only
        /// the value once the token is cancelled).</summary>
        public static async Task<T> Catch<T, TException>(this Task<T> task, Action<TException> onError, T otherwise, CancellationToken stopToken)
            where TException : Exception
        {
            try
            {
                return await task;
            }
            catch (TException e)
            {
                if (!stopToken.IsCancellationRequested)
                    onError(e);
                return otherwise;
            }
        }

        /// <summary>Lets the flow run on by itself (its end is not awaited; a failure is logged, not lost).</summary>
        public static void Observe(this Task task) => task.RunTask();

        /// <summary>The task's result, or default after its failure has been handed to onError (skipped once the token is cancelled).</summary>
        public static async Task<T> Catch<T>(this Task<T> task, Action<Exception> onError, CancellationToken token)
        {
            try
            {
                return await task;
            }
            catch (Exception e)
            {
                if (!token.IsCancellationRequested)
                    onError(e);
                return default(T);
            }
        }

        /// <summary>The task's result, or default after its failure has been handed to onError.</summary>
        public static async Task<T> Catch<T>(this Task<T> task, Action<Exception> onError)
        {
            try
            {
                return await task;
            }
            catch (Exception e)
            {
                onError(e);
                return default(T);
            }
        }

        /// <summary>As Catch with the value given after a failure, with no token.</summary>
        public static Task<T> Catch<T>(this Task<T> task, Action<Exception> onError, T otherwise) =>
            task.Catch(onError, otherwise, CancellationToken.None);

        /// <summary>The task's result, or the result of the handler's task after its failure (123's starter kit presenter).</summary>
        public static async Task<T> Catch<T>(this Task<T> task, Func<Exception, Task<T>> onError)
        {
            try
            {
                return await task;
            }
            catch (Exception e)
            {
                return await onError(e);
            }
        }

        /// <summary>
        /// The next step when the predicate holds for the task's result, else the given value; stopped once the token
        /// is cancelled.
        /// </summary>
        public static async Task<TResult> ThenIf<T, TResult>(this Task<T> task, Func<T, bool> predicate, Func<Task<TResult>> next,
            TResult otherwise, CancellationToken stopToken = default(CancellationToken))
        {
            var result = await task;
            await StopIfCancelled(stopToken);
            return predicate(result) ? await next() : otherwise;
        }

        /// <summary>The next step, run only when the predicate holds for the task's result.</summary>
        public static async Task ThenIf<T>(this Task<T> task, Func<T, bool> predicate, Func<Task> next, CancellationToken token = default(CancellationToken))
        {
            var result = await task;
            await StopIfCancelled(token);
            if (predicate(result))
                await next();
        }

        /// <summary>Once the task is done, the next step when the predicate holds, else the given value.</summary>
        public static async Task<TResult> ThenIf<TResult>(this Task task, Func<bool> predicate, Func<Task<TResult>> next,
            TResult otherwise, CancellationToken stopToken = default(CancellationToken))
        {
            await task;
            await StopIfCancelled(stopToken);
            return predicate() ? await next() : otherwise;
        }

        /// <summary>The next step when the predicate (which does not look at the task's result) holds, else the given value.</summary>
        public static Task<TResult> ThenIf<T, TResult>(this Task<T> task, Func<bool> predicate, Func<Task<TResult>> next,
            TResult otherwise, CancellationToken stopToken = default(CancellationToken))
        {
            return task.ThenIf(_ => predicate(), next, otherwise, stopToken);
        }

        /// <summary>The last step, run on the task's result; stopped once the token is cancelled.</summary>
        public static async Task<Monosyne.Unit> Then<T>(this Task<T> task, Action<T> last, CancellationToken stopToken = default(CancellationToken))
        {
            var result = await task;
            await StopIfCancelled(stopToken);
            last(result);
            return Monosyne.Unit.Nothing;
        }

        /// <summary>As Then, the last step run on the given scheduler (on the caller's when none is given).</summary>
        public static async Task<Monosyne.Unit> Then<T>(this Task<T> task, Action<T> last, CancellationToken token, TaskScheduler scheduler)
        {
            var result = await task;
            await StopIfCancelled(token);
            await Task.Factory.StartNew(() =>
            {
                if (!token.IsCancellationRequested)
                    last(result);
            }, CancellationToken.None, TaskCreationOptions.None, Callers(scheduler));
            await StopIfCancelled(token);
            return Monosyne.Unit.Nothing;
        }

        /// <summary>As Then, after a task with no result, the last step run on the given scheduler (on the caller's when none is given).</summary>
        public static async Task<Monosyne.Unit> Then(this Task task, Action last, CancellationToken token, TaskScheduler scheduler)
        {
            await task;
            await StopIfCancelled(token);
            await Task.Factory.StartNew(() =>
            {
                if (!token.IsCancellationRequested)
                    last();
            }, CancellationToken.None, TaskCreationOptions.None, Callers(scheduler));
            await StopIfCancelled(token);
            return Monosyne.Unit.Nothing;
        }

        /// <summary>As Catch with the token, its handling run on the given scheduler (on the caller's when none is given).</summary>
        public static Task<T> Catch<T>(this Task<T> task, Action<Exception> onError, T otherwise, CancellationToken token, TaskScheduler scheduler)
        {
            if (scheduler == null)
                return task.Catch(onError, otherwise, token);
            return Task.Factory.StartNew(() => task.Catch(onError, otherwise, token), CancellationToken.None, TaskCreationOptions.None, scheduler).Unwrap();
        }

        /// <summary>
        /// The task's result, or the given value after its failure has been handed to onError; once the token is
        /// cancelled (the flow's owner has stopped), a failure gives the value without onError.
        /// </summary>
        public static async Task<T> Catch<T>(this Task<T> task, Action<Exception> onError, T otherwise, CancellationToken stopToken)
        {
            try
            {
                return await task;
            }
            catch (Exception e)
            {
                if (!stopToken.IsCancellationRequested)
                    onError(e);
                return otherwise;
            }
        }

        /// <summary>The value the selector gives once the task is done; stopped once the token is cancelled.</summary>
        public static async Task<TResult> Select<TResult>(this Task task, Func<TResult> selector, CancellationToken token = default(CancellationToken))
        {
            await task;
            await StopIfCancelled(token);
            return selector();
        }

        /// <summary>The next asynchronous step on the task's result; stopped once the token is cancelled.</summary>
        public static async Task<TResult> Then<T, TResult>(this Task<T> task, Func<T, Task<TResult>> next, CancellationToken stopToken = default(CancellationToken))
        {
            var result = await task;
            await StopIfCancelled(stopToken);
            return await next(result);
        }

        /// <summary>The last asynchronous step on the task's result; stopped once the token is cancelled.</summary>
        public static async Task<Monosyne.Unit> Then<T>(this Task<T> task, Func<T, Task> last, CancellationToken stopToken = default(CancellationToken))
        {
            var result = await task;
            await StopIfCancelled(stopToken);
            await last(result);
            return Monosyne.Unit.Nothing;
        }

        /// <summary>The next asynchronous step once a task without a result is done; skipped once the token is cancelled.</summary>
        public static async Task<TResult> Then<TResult>(this Task task, Func<Task<TResult>> next, CancellationToken stopToken = default(CancellationToken))
        {
            await task;
            await StopIfCancelled(stopToken);
            return await next();
        }

        /// <summary>The next asynchronous step once the task is done (its result not needed); skipped once the token is cancelled.</summary>
        public static async Task<TResult> Then<T, TResult>(this Task<T> task, Func<Task<TResult>> next, CancellationToken stopToken = default(CancellationToken))
        {
            await task;
            await StopIfCancelled(stopToken);
            return await next();
        }

        /// <summary>
        /// The last step once the task is done (its result not needed); skipped once the token is cancelled. A method
        /// group that also takes the result (a presenter's Complete) goes to the form with the result.
        /// </summary>
        [System.Runtime.CompilerServices.OverloadResolutionPriority(-1)]
        public static async Task<Monosyne.Unit> Then<T>(this Task<T> task, Action last, CancellationToken stopToken = default(CancellationToken))
        {
            await task;
            await StopIfCancelled(stopToken);
            last();
            return Monosyne.Unit.Nothing;
        }

        /// <summary>The last step once the task is done; skipped once the token is cancelled.</summary>
        public static async Task<Monosyne.Unit> Then(this Task task, Action last, CancellationToken stopToken = default(CancellationToken))
        {
            await task;
            await StopIfCancelled(stopToken);
            last();
            return Monosyne.Unit.Nothing;
        }

        /// <summary>The next step when the task gives true; the default result (false for a chain of checks) otherwise.</summary>
        public static Task<TResult> ThenIfTrue<TResult>(this Task<bool> task, Func<Task<TResult>> next) =>
            task.ThenIfTrue(next, default(TResult));

        /// <summary>The next step when the task's result is true, else the given value; skipped once the token is cancelled.</summary>

        /// <summary>The next step when the predicate (which does not look at the task's result) holds, else the given value.</summary>
        public static Task<TResult> ThenIfTrue<T, TResult>(this Task<T> task, Func<bool> predicate, Func<Task<TResult>> next,
            TResult otherwise, CancellationToken stopToken = default(CancellationToken)) =>
            task.ThenIf(predicate, next, otherwise, stopToken);

        public static Task<TResult> ThenIfTrue<TResult>(this Task<bool> task, Func<Task<TResult>> next, TResult otherwise,
            CancellationToken stopToken = default(CancellationToken))
        {
            return task.ThenIf(result => result, next, otherwise, stopToken);
        }

        /// <summary>The next asynchronous step once the task is done; stopped once the token is cancelled.</summary>
        public static async Task<Monosyne.Unit> ThenAsync(this Task task, Func<Task> next, CancellationToken stopToken = default(CancellationToken))
        {
            await task;
            await StopIfCancelled(stopToken);
            await next();
            return Monosyne.Unit.Nothing;
        }

        /// <summary>
        /// The task's result, or what the handler gives for its failure; once the token is cancelled (the flow's owner
        /// has stopped), a failure gives default without the handler.
        /// </summary>
        /// <summary>As Catch with a token; the handler runs on the caller's context whatever scheduler is given.</summary>
        public static Task<T> Catch<T>(this Task<T> task, Func<Exception, Task<T>> onError, CancellationToken token,
            TaskScheduler scheduler) => task.Catch(onError, token);

        public static async Task<T> Catch<T>(this Task<T> task, Func<Exception, Task<T>> onError, CancellationToken token)
        {
            try
            {
                return await task;
            }
            catch (Exception e)
            {
                if (token.IsCancellationRequested)
                    return default(T);
                return await onError(e);
            }
        }
        /// <summary>Runs the action once the task is done, whatever its outcome; the task's failure stays.</summary>
        public static async Task Finally(this Task task, Action action)
        {
            try
            {
                await task;
            }
            finally
            {
                action();
            }
        }
        /// <summary>Runs the action once the task is done, whatever its outcome; the task's result or failure stays.</summary>
        public static async Task<T> Finally<T>(this Task<T> task, Action action)
        {
            try
            {
                return await task;
            }
            finally
            {
                action();
            }
        }

        /// <summary>The task's result, or a TimeoutException once the time passes first (cancelled with the token).</summary>
        public static async Task<T> WithTimeout<T>(this Task<T> task, TimeSpan timeout, CancellationToken token = default(CancellationToken))
        {
            var finished = await Task.WhenAny(task, Task.Delay(timeout, token));
            if (finished != task)
            {
                token.ThrowIfCancellationRequested();
                throw new TimeoutException();
            }
            return await task;
        }
    }
}
