// Stand-in for the framework's execution strategies (SF.Common.Utils.ExecutionStrategies), the handling ones: run a
// handler on a failure, ignore a failure, and retry behind the connection lost popup while the device has no connection
// (an HTTP or socket failure, also when a social network's client wrapped it).
using System;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using ApiCommunication.Exceptions;
using ApiCommunication.Network;
using BRITEVEX.CommonViews.Popups;
using SF.Common.UI;

namespace SF.Common.Utils
{
    public partial class ExecutionStrategies
    {
        public Func<Task<T>> ExecuteOnException<TException, T>(Func<Task<T>> func, Func<Task> handler,
            Func<TException, bool> filter = null, T defaultValue = default(T)) where TException : Exception =>
            ExecuteOnException<TException, T>(func, _ => handler(), filter, defaultValue);

        public Func<Task<T>> ExecuteOnException<TException, T>(Func<Task<T>> func, Func<TException, Task> handler,
            Func<TException, bool> filter = null, T defaultValue = default(T)) where TException : Exception
        {
            return async () =>
            {
                try
                {
                    return await func();
                }
                catch (TException e) when (filter == null || filter(e))
                {
                    Log.Warn($"Handling a failed call ({typeof(TException).Name}): {e.Message}");
                    await handler(e);
                    return defaultValue;
                }
            };
        }

        public Func<Task<T>> IgnoreException<TException, T>(Func<Task<T>> func, T defaultValue = default(T), Func<TException, bool> filter = null)
            where TException : Exception
        {
            return async () =>
            {
                try
                {
                    return await func();
                }
                catch (TException e) when (filter == null || filter(e))
                {
                    Log.Info($"Ignored a failed call ({typeof(TException).Name}): {e.Message}");
                    return defaultValue;
                }
            };
        }

        public Func<Task<T>> ExecuteOnRecoverableException<T>(Func<Task<T>> func, Func<Task> handler, T defaultValue = default(T))
        {
            return async () =>
            {
                try
                {
                    return await func();
                }
                catch (Exception e) when (IsRecoverable(e))
                {
                    Log.Warn($"Handling a recoverable failure: {e.Message}");
                    await handler();
                    return defaultValue;
                }
            };
        }

        public Func<Task<T>> RetryIfNoInternetWithPopup<T>(Func<Task<T>> func, IViewContext viewContext, T defaultValue,
            CancellationToken token)
        {
            return async () =>
            {
                while (true)
                {
                    try
                    {
                        return await func();
                    }
                    catch (Exception e) when (IsNoInternet(e) && _uiFactory != null && viewContext != null)
                    {
                        Log.Warn($"No connection, asking the player to retry: {e.Message}");
                    }
                    var popup = _uiFactory.CreateAndInitialize<ConnectionLostPopup>().SetLocalConnectionErrorText();
                    using (popup)
                    {
                        var shown = await viewContext.Show(popup, token);
                        if (!shown.IsCompleted || token.IsCancellationRequested)
                            return defaultValue;
                    }
                }
            };
        }

        private static bool IsNoInternet(Exception e)
        {
            for (var current = e; current != null; current = current.InnerException)
            {
                if (current is HttpRequestException || current is WebException || current is SocketException)
                    return true;
            }
            return false;
        }
    }
}
