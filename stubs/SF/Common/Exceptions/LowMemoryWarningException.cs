// Stand-in for the framework's low-memory warning (SF.Common.Exceptions): an exception that carries the
// stack text it is given.
using System;
using Core.Crashes;

namespace SF.Common.Exceptions
{
    public class LowMemoryWarningException : AppStackTraceException
    {
        public LowMemoryWarningException(string message, Exception inner, string stackTrace) : base(message, inner, stackTrace)
        {
        }
    }
}
