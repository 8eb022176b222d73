/*
 * Header fields printed above each crash report; ToString gives one labelled line each for handled
 * type, thread type and time difference.
 */
using System;

namespace Core.Crashes
{
    public class CrashParameters
    {
        public HandledType Type;
	    public double CatchedExceptionsTimeDiffMs;
        public HandledThreadType ThreadType;

        public override string ToString()
        {
            return $"Handled: {Type}{Environment.NewLine}" +
                   $"Thread: {ThreadType}{Environment.NewLine}" +
                   $"ExceptionsDiffTimeMs: {CatchedExceptionsTimeDiffMs}";
        }
    }
}
