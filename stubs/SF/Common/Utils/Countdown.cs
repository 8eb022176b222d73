// Stand-in for the framework's countdown (SF.Common.Utils.Countdown): each Update reads the time left; while some is
// left it is ticked, and the first time none is, the end is called (once).
using System;

namespace SF.Common.Utils
{
    public class Countdown
    {
        private readonly Func<TimeSpan> _timeLeft;
        private readonly Action<TimeSpan> _onTick;
        private readonly Action _onFinished;
        private bool _finished;

        public Countdown(Func<TimeSpan> timeLeft, Action<TimeSpan> onTick, Action onFinished)
        {
            _timeLeft = timeLeft;
            _onTick = onTick;
            _onFinished = onFinished;
        }

        public void Update()
        {
            if (_finished)
                return;
            var left = _timeLeft();
            if (left > TimeSpan.Zero)
            {
                _onTick?.Invoke(left);
                return;
            }
            _finished = true;
            _onTick?.Invoke(TimeSpan.Zero);
            _onFinished?.Invoke();
        }
    }
}
