// Stand-in for the framework's countdown timer contract (SF.Common.Utils.ICountDownTimer): counts down to an end time,
// telling the time left every second and when the end is reached.
using System;

namespace SF.Common.Utils
{
    public interface ICountDownTimer : IDisposable
    {
        /// <summary>The time left, once a second while the timer runs (first at its start).</summary>
        event Action<TimeSpan> Tick;

        /// <summary>The end time is reached (the timer stops).</summary>
        event Action Expire;

        /// <summary>Counts down to the end time (UTC) from now.</summary>
        void ResetAndStart(DateTime endTime);

        /// <summary>Sets the end time (UTC) without starting.</summary>
        void Reset(DateTime endTime);

        void Start();

        void Stop();
    }
}
