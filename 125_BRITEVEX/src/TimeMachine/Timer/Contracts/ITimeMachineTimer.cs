/*
 * Disposable timer whose TimeSpan can be set and read; Tick passes a TimeSpan, Elapsed nothing.
 */
using System;

namespace BRITEVEX.TimeMachine.Timer.Contracts
{
    public interface ITimeMachineTimer : IDisposable
    {
        void Start();
        void Stop();
        void SetTime(TimeSpan time);
        TimeSpan GetTime();

        event Action Elapsed;
        event Action<TimeSpan> Tick;
    }
}
