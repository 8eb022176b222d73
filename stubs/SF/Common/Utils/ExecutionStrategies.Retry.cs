// Stand-in for the framework's execution strategies (SF.Common.Utils.ExecutionStrategies): a call made again when it
// fails, a given number of times, the last failure handed to a handler.
using System;
using System.Threading;
using System.Threading.Tasks;

namespace SF.Common.Utils
{
    public partial class ExecutionStrategies
    {
        public Func<Task<T>> RetryOnException<T, TException>(Func<Task<T>> func, Action<TException> handler,
            Func<TException, bool> filter, CancellationToken cancellationToken, int retryCount)
            where TException : Exception =>
            async () =>
            {
                for (var attempt = 0; ; attempt++)
                {
                    try
                    {
                        return await func();
                    }
                    catch (TException e) when (filter == null || filter(e))
                    {
                        if (attempt < retryCount && !cancellationToken.IsCancellationRequested)
                            continue;
                        handler?.Invoke(e);
                        return default(T);
                    }
                }
            };
    }
}
