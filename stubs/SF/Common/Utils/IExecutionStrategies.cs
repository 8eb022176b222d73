// Stand-in for the framework's execution strategies contract (SF.Common.Utils.IExecutionStrategies): ways to
// handle a call's failures, applied through Core.Utils.Exec blocks.
using System;
using System.Threading.Tasks;

namespace SF.Common.Utils
{
    public interface IExecutionStrategies
    {
        /// <summary>
        /// The call, answering defaultValue instead of throwing when it fails in a way the app recovers
        /// from (the server not answering, or answering what cannot be read).
        /// </summary>
        Func<Task<T>> ReturnOnRecoverableException<T>(Func<Task<T>> func, T defaultValue = default(T));

        /// <summary>The call, answering defaultValue instead of throwing when it fails.</summary>
        Func<Task<T>> ReturnOnException<T>(Func<Task<T>> func, T defaultValue = default(T));

        /// <summary>The call, answering defaultValue instead of throwing when it fails with a TException.</summary>
        Func<Task<T>> ReturnOnException<TException, T>(Func<Task<T>> func, T defaultValue = default(T)) where TException : Exception;

        /// <summary>The same; the handler is given the failure first.</summary>
        Func<Task<T>> ReturnOnException<TException, T>(Func<Task<T>> func, Action<TException> handler, T defaultValue = default(T)) where TException : Exception;

        /// <summary>
        /// The call; when it fails with a TException that the filter (if any) accepts, the handler runs and the call
        /// answers defaultValue.
        /// </summary>
        Func<Task<T>> ExecuteOnException<TException, T>(Func<Task<T>> func, Func<Task> handler,
            Func<TException, bool> filter = null, T defaultValue = default(T)) where TException : Exception;

        /// <summary>The same, the handler given the failure.</summary>
        Func<Task<T>> ExecuteOnException<TException, T>(Func<Task<T>> func, Func<TException, Task> handler,
            Func<TException, bool> filter = null, T defaultValue = default(T)) where TException : Exception;

        /// <summary>The same for a failure of any kind (125/Dashes' challenges calls).</summary>
        Func<Task<T>> ExecuteOnException<T>(Func<Task<T>> func, Func<Exception, Task> handler, Func<Exception, bool> filter = null,
            T defaultValue = default(T)) => ExecuteOnException<Exception, T>(func, handler, filter, defaultValue);

        /// <summary>The call, answering defaultValue when it fails with a TException that the filter (if any) accepts.</summary>
        Func<Task<T>> IgnoreException<TException, T>(Func<Task<T>> func, T defaultValue = default(T), Func<TException, bool> filter = null)
            where TException : Exception;

        /// <summary>The same for a failure of any kind (123's legacy ask controller).</summary>
        Func<Task<T>> IgnoreException<T>(Func<Task<T>> func, T defaultValue) => IgnoreException<Exception, T>(func, defaultValue);

        /// <summary>The call; when it fails in a way the app recovers from, the handler runs and the call answers defaultValue.</summary>
        Func<Task<T>> ExecuteOnRecoverableException<T>(Func<Task<T>> func, Func<Task> handler, T defaultValue = default(T));

        /// <summary>The call with no result; when it fails in a way the app recovers from, the handler runs instead of throwing.</summary>
        Func<Task> ExecuteOnRecoverableException(Func<Task> func, Action handler);

        /// <summary>
        /// The call; while it fails because the device has no connection, the connection lost popup is shown on the view
        /// context and the call is made again once the player closes it. Answers defaultValue when the token ends the wait.
        /// </summary>
        Func<Task<T>> RetryIfNoInternetWithPopup<T>(Func<Task<T>> func, SF.Common.UI.IViewContext viewContext, T defaultValue,
            System.Threading.CancellationToken token);

        /// <summary>A call with no result, made again behind the no-internet popup while there is no connection.</summary>
        Func<Task> RetryIfNoInternetWithPopup(Func<Task> func, SF.Common.UI.IViewContext viewContext,
            System.Threading.CancellationToken stopToken)
        {
            var retrying = RetryIfNoInternetWithPopup<bool>(async () =>
            {
                await func().ConfigureAwait(false);
                return true;
            }, viewContext, false, stopToken);
            return () => retrying();
        }

        /// <summary>
        /// The same; the connection lost handler (when given) first makes the call again at once, with no popup, as many
        /// times in a row as it was set to allow; onRetry (when given) runs before each of those tries.
        /// </summary>
        Func<Task<T>> RetryIfNoInternetWithPopup<T>(Func<Task<T>> func, SF.Common.UI.IViewContext viewContext, T defaultValue,
            System.Threading.CancellationToken token, Action onRetry,
            BRITEVEX.MAAS.Core.Migration.ConnectionLostErrorHandler connectionLostErrorHandler)
        {
            Func<Task<T>> reconnecting = async () =>
            {
                while (true)
                {
                    try
                    {
                        var result = await func().ConfigureAwait(false);
                        connectionLostErrorHandler?.OnSucceeded();
                        return result;
                    }
                    catch (Exception e) when (connectionLostErrorHandler != null && connectionLostErrorHandler.TryReconnect(e))
                    {
                        onRetry?.Invoke();
                    }
                }
            };
            return RetryIfNoInternetWithPopup(reconnecting, viewContext, defaultValue, token);
        }

        /// <summary>The same, answering default(T) when the token ends the wait.</summary>
        Func<Task<T>> RetryIfNoInternetWithPopup<T>(Func<Task<T>> func, SF.Common.UI.IViewContext viewContext,
            System.Threading.CancellationToken stopToken) =>
            RetryIfNoInternetWithPopup(func, viewContext, default(T), stopToken);

        /// <summary>The same, answering default(T) when the wait ends, with no token of its own.</summary>
        Func<Task<T>> RetryIfNoInternetWithPopup<T>(Func<Task<T>> func, SF.Common.UI.IViewContext viewContext) =>
            RetryIfNoInternetWithPopup(func, viewContext, default(T), System.Threading.CancellationToken.None);

        /// <summary>
        /// The call; while it fails with a TException the filter (if any) accepts, a popup with the texts is shown on the
        /// view context and the call is made again when the player taps its button. Answers defaultValue otherwise.
        /// </summary>
        Func<Task<T>> RetryWithServiceErrorPopup<T, TException>(Func<Task<T>> func, SF.Common.UI.IViewContext viewContext, T defaultValue,
            System.Threading.CancellationToken cancellationToken, PopupTextDescriptor texts, Func<TException, bool> filter = null) where TException : Exception;

        /// <summary>The call with no result; when it fails with a TException that the filter (if any) accepts, the handler runs.</summary>
        Func<Task> ExecuteOnException<TException>(Func<Task> func, Func<Task> handler, Func<TException, bool> filter = null)
            where TException : Exception;

        /// <summary>The same, the handler given the failure.</summary>
        Func<Task> ExecuteOnException<TException>(Func<Task> func, Func<TException, Task> handler, Func<TException, bool> filter = null)
            where TException : Exception;

        /// <summary>The call with no result; when it fails in a way the app recovers from, the handler runs.</summary>
        Func<Task> ExecuteOnRecoverableException(Func<Task> func, Func<Task> handler);

        /// <summary>
        /// The call with no result; while it fails because the device has no connection, the connection lost popup is shown
        /// and the call is made again once the player closes it; ends quietly when the token ends the wait.
        /// </summary>
        Func<Task> RetryIfNoInternetWithReconnectPopup(Func<Task> func, SF.Common.UI.IViewContext viewContext,
            System.Threading.CancellationToken cancellationToken);

        /// <summary>The call with no result; a cancellation (OperationCanceledException) ends it quietly.</summary>
        Func<Task> IgnoreCancellation(Func<Task> func);

        /// <summary>
        /// The call; when it fails with a TException that the filter (if any) accepts, it is made again, up to
        /// retryCount more times while the token has not ended; after the last failure the handler is given it and the
        /// call answers default.
        /// </summary>
        Func<Task<T>> RetryOnException<T, TException>(Func<Task<T>> func, Action<TException> handler,
            Func<TException, bool> filter, System.Threading.CancellationToken cancellationToken, int retryCount)
            where TException : Exception;

        /// <summary>The call with no result; any failure is logged and ends it quietly.</summary>
        Func<Task> IgnoreException(Func<Task> func);
    }
}
