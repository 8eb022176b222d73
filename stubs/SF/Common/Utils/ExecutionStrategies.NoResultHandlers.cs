// Stand-in for the framework's execution strategies (SF.Common.Utils.ExecutionStrategies), the handling ones for a call
// with no result (a login step): run a handler on a failure, retry behind the connection lost popup, ignore cancellation.
using System;
using System.Threading;
using System.Threading.Tasks;
using ApiCommunication.Exceptions;
using ApiCommunication.Network;
using SF.Common.UI;

namespace SF.Common.Utils
{
    public partial class ExecutionStrategies
    {
        public Func<Task> ExecuteOnException<TException>(Func<Task> func, Func<Task> handler, Func<TException, bool> filter = null)
            where TException : Exception
        {
            return ExecuteOnException<TException>(func, e => handler(), filter);
        }

        public Func<Task> ExecuteOnException<TException>(Func<Task> func, Func<TException, Task> handler, Func<TException, bool> filter = null)
            where TException : Exception
        {
            return async () =>
            {
                try
                {
                    await func();
                }
                catch (TException e) when (filter == null || filter(e))
                {
                    Log.Warn($"Handling a failed call ({typeof(TException).Name}): {e.Message}");
                    await handler(e);
                }
            };
        }

        public Func<Task> ExecuteOnRecoverableException(Func<Task> func, Func<Task> handler)
        {
            return async () =>
            {
                try
                {
                    await func();
                }
                catch (Exception e) when (IsRecoverable(e))
                {
                    Log.Warn($"Handling a recoverable failure: {e.Message}");
                    await handler();
                }
            };
        }

        public Func<Task> RetryIfNoInternetWithReconnectPopup(Func<Task> func, IViewContext viewContext, CancellationToken cancellationToken)
        {
            var retrying = RetryIfNoInternetWithPopup<bool>(async () =>
            {
                await func();
                return true;
            }, viewContext, false, cancellationToken);
            return () => retrying();
        }

        public Func<Task> IgnoreCancellation(Func<Task> func)
        {
            return async () =>
            {
                try
                {
                    await func();
                }
                catch (OperationCanceledException e)
                {
                    Log.Info($"The call was cancelled: {e.Message}");
                }
            };
        }

        public Func<Task> IgnoreException(Func<Task> func)
        {
            return async () =>
            {
                try
                {
                    await func();
                }
                catch (Exception e)
                {
                    Log.Info($"Ignored a failed call ({e.GetType().Name}): {e.Message}");
                }
            };
        }
    }
}
