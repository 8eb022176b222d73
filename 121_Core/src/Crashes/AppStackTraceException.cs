/*
 * Exception whose StackTrace returns the text given to its constructor in place of the trace the
 * runtime records.
 */
using System;

namespace Core.Crashes
{
    public class AppStackTraceException : AppException
    {
        private readonly string _currentStackTrace;

        public AppStackTraceException(string message, Exception inner, string stackTrace) : base(message, inner)
        {
            _currentStackTrace = stackTrace;
        }

        public override string StackTrace
        {
            get { return _currentStackTrace; }
        }
    }
}
