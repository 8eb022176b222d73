// Stand-in for the framework's execution strategies (SF.Common.Utils), the form with the default value before the
// failure's handler (125's MAAS requests call it so): the same strategy as ReturnOnException(func, handler, default).
using System;
using System.Threading.Tasks;

namespace SF.Common.Utils
{
    public static class ExecutionStrategiesOrderExtensions
    {
        public static Func<Task<T>> ReturnOnException<TException, T>(this IExecutionStrategies strategies, Func<Task<T>> func, T defaultValue,
            Action<TException> handler) where TException : Exception =>
            strategies.ReturnOnException(func, handler, defaultValue);
    }
}
