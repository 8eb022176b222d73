/*
 * Reports how a connect attempt ended: Success carries no exception, while Failed may carry the
 * error that stopped the connection, or none when no exception is given.
 */
using System;

namespace BRITEVEX.Ixtalor.Api.Service
{
    public class IxtalorConnectionResult
    {
        private IxtalorConnectionResult(bool isSuccessful, Exception exception)
        {
            IsSuccessful = isSuccessful;
            Exception = exception;
        }

        public bool IsSuccessful { get; }
        public Exception Exception { get; }

        public static IxtalorConnectionResult Success() => new IxtalorConnectionResult(true, null);

        public static IxtalorConnectionResult Failed(Exception exception = null) => new IxtalorConnectionResult(false, exception);
    }
}
