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

        /// <summary>The call, answering defaultValue instead of throwing when it fails with a TException.</summary>
        Func<Task<T>> ReturnOnException<TException, T>(Func<Task<T>> func, T defaultValue = default(T)) where TException : Exception;
    }
}
