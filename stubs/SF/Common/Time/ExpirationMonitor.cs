// Stand-in for the framework's expiration monitor (SF.Common.Time.ExpirationMonitor): a one-shot game timer to the time
// set, raising Expired on the thread that set it (the game thread); a time already past is reached at once.
using System;
using Monosyne;

namespace SF.Common.Time
{
    public class ExpirationMonitor : IExpirationMonitor
    {
        private GameTimer _timer;

        public event Action Expired = () => { };

        public void SetTime(DateTime time)
        {
            Reset();
            var utc = time.Kind == DateTimeKind.Local ? time.ToUniversalTime() : time;
            var delayMs = (int)Math.Max(0, Math.Min(int.MaxValue, (utc - DateTime.UtcNow).TotalMilliseconds));
            var timer = new GameTimer(delayMs, GameTimer.TimerMode.OneShot);
            timer.Elapsed += () =>
            {
                if (_timer == timer)
                    _timer = null;
                Expired();
            };
            _timer = timer;
            timer.Start();
        }

        public void Reset()
        {
            _timer?.Stop();
            _timer = null;
        }
    }
}
