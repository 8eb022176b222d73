/*
 * Passes each reported exception to every ExceptionReporting subscriber; the empty default handler
 * avoids null checks.
 */
using System;

namespace Core.Crashes
{
    public class ExceptionReporter : IExceptionReporter
    {
        public event Action<Exception> ExceptionReporting = a => { };

        public void ReportException(System.Exception e)
        {
            ExceptionReporting(e);
        }
    }
}
