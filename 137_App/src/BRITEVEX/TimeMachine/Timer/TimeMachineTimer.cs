using System;
using BRITEVEX.TimeMachine.Timer.Contracts;

namespace BRITEVEX.TimeMachine.Timer
{
    /// <summary>
    /// Counts the time set down by the ticker's beats: each beat gives Tick the time left; at zero the timer stops and
    /// raises Elapsed.
    /// </summary>
    public class TimeMachineTimer : ITimeMachineTimer
    {
        private static readonly TimeSpan Beat = TimeSpan.FromSeconds(1);

        private readonly ITicker _ticker;
        private TimeSpan _time;

        public TimeMachineTimer(ITicker ticker)
        {
            _ticker = ticker;
            _ticker.Elapsed += OnBeat;
        }

        public event Action Elapsed;

        public event Action<TimeSpan> Tick;

        public void Start() => _ticker.Start();

        public void Stop() => _ticker.Stop();

        public void SetTime(TimeSpan time) => _time = time;

        public TimeSpan GetTime() => _time;

        public void Dispose()
        {
            _ticker.Stop();
            _ticker.Elapsed -= OnBeat;
        }

        private void OnBeat()
        {
            _time = _time > Beat ? _time - Beat : TimeSpan.Zero;
            Tick?.Invoke(_time);
            if (_time > TimeSpan.Zero)
                return;
            Stop();
            Elapsed?.Invoke();
        }
    }
}
