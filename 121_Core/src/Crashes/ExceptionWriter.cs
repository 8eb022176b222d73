/*
 * Formats an exception as text: a type-and-message line, then its stack trace, then either every
 * inner exception of an AggregateException with its index, or the exception's chain of inner
 * exceptions. Subclasses change the output by overriding the depth limit, the placeholders and the
 * two formatting hooks. The Format extension collects the result in a string.
 */
using System;
using System.IO;

namespace Core.Crashes
{
    public class ExceptionWriter
    {
        /// <summary>
        /// Empty messages and stack traces are replaced by these placeholders before the hooks run,
        /// so overrides of FormatMessage and FormatStackTrace only ever see non-empty text.
        /// </summary>
        protected virtual int InnerExceptionMaxDepth { get { return 5; } }
        protected virtual string NoMessage { get { return "No reason"; } }
        protected virtual string NoStackTrace { get { return "  at unknown location"; } }

        public void Write(System.Exception e, TextWriter w)
        {
            w.WriteLine("{0}: {1}", e.GetType(), FormatMessageInternal(e.Message));
            w.WriteLine(FormatStackTraceInternal(e.StackTrace));

            var aggregated = e as AggregateException;
            if (aggregated != null) {
                for (var i = 0; i < aggregated.InnerExceptions.Count; i++) {
                    var inner = aggregated.InnerExceptions[i];
                    w.WriteLine();
                    w.WriteLine("Aggregated Exception [{0}]: {1}: {2}", i, inner.GetType(),
                        FormatMessageInternal(inner.Message));
                    w.WriteLine(FormatStackTraceInternal(inner.StackTrace));
                    WriteInnerExceptions(inner, w);
                }
            } else {
                WriteInnerExceptions(e, w);
            }
        }

        protected virtual string FormatStackTrace(string stackTrace)
        {
            return stackTrace;
        }

        protected virtual string FormatMessage(string message)
        {
            return message;
        }

        private void WriteInnerExceptions(System.Exception e, TextWriter w)
        {
            var depth = 0;
            // Stops after InnerExceptionMaxDepth entries or at the first inner exception with no
            // stack trace, such as one created but never thrown; e.g. a chain of seven thrown
            // inner exceptions prints five Caused by entries by default.
            for (var inner = e.InnerException; inner != null && (depth < InnerExceptionMaxDepth) && !string.IsNullOrEmpty(inner.StackTrace); ++depth, inner = inner.InnerException) {
                w.WriteLine("Caused by: {0}: {1}", inner.GetType(), FormatMessageInternal(inner.Message));
                w.WriteLine(FormatStackTraceInternal(inner.StackTrace));
            }
        }

        private string FormatMessageInternal(string message)
        {
            if (!string.IsNullOrEmpty(message)) {
                return FormatMessage(message);
            }

            return NoMessage;
        }

        private string FormatStackTraceInternal(string stackTrace)
        {
            if (!string.IsNullOrEmpty(stackTrace)) {
                return FormatStackTrace(stackTrace);
            }

            return NoStackTrace;
        }
    }

    public static class ExceptionWriterExtensions
    {
        public static string Format(this ExceptionWriter writer, System.Exception e)
        {
            var sb = new System.Text.StringBuilder();
            using (var sw = new StringWriter(sb)) {
                writer.Write(e, sw);
            }

            return sb.ToString();
        }
    }
}
