/*
 * Turns the Facebook SDK's callback-style calls into awaitable tasks. A caller supplies a callback
 * object exposing a Result task and an action that starts the SDK call with it; the helpers run
 * the action first and then await the task, optionally racing it against a timeout. On timeout the
 * still-pending task gets an observer that logs a later fault.
 */
using Facebook.XA.Callbacks;
using System;
using System.Threading.Tasks;
using Facebook.Common.Exceptions;
using XLog;

namespace Facebook.XA
{
	public static class AsyncUtil
	{
	    private static readonly Logger Log = LogManager.Default.GetLogger(nameof(AsyncUtil));

        public static async Task<TResponse> Asynchronize<TCallback, TResponse>(TCallback clb,
                                                                Action<TCallback> func)
            where TCallback : IFacebookCallback<TResponse>
        {
            func(clb);
            return await clb.Result;
        }

        /// <summary>
        /// Shorthand for FacebookCallback-based calls, where the response type is the Java result
        /// type itself.
        /// </summary>
        public static Task<TResult> Asynchronize<TResult>(FacebookCallback<TResult> clb, Action<FacebookCallback<TResult>> func)
            where TResult : Java.Lang.Object
            => Asynchronize<FacebookCallback<TResult>, TResult>(clb, func);

        public static async Task<TResponse> AsynchronizeWithTimeout<TCallback, TResponse>(TimeSpan timeout,
                                                                                        TCallback clb,
                                                                                        Action<TCallback> func)
            where TCallback : IFacebookCallback<TResponse>
		{
            // The timeout starts only after func returns, so time spent building the request
            // inside func is not counted.
            func(clb);
            var timeoutTask = Task.Delay(timeout);
            var firstDone = await Task.WhenAny(timeoutTask, clb.Result);
            if (firstDone == timeoutTask)
            {
                // The pending request is not cancelled; its eventual fault is logged by
                // AvoidUnobserved, and the caller sees a FacebookNoInternetException.
                AvoidUnobserved(clb.Result);
                throw new FacebookNoInternetException("Surrogate hack timeout.");
            }

            // Awaiting the finished task again unwraps its result or rethrows its exception.
            return await clb.Result;
		}

        /// <summary>
        /// async void so callers never wait on it; the catch keeps a fault from escaping to the
        /// synchronization context.
        /// </summary>
        internal static async void AvoidUnobserved(this Task task)
        {
            try
            {
                await task;
            }
            catch (Exception ex)
            {
                Log.Warn("Task is faulted", ex);
            }
        }
	}
}
