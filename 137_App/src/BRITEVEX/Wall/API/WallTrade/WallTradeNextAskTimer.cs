// Counts down to the time a feature can be asked for again on the wall: the time left as text (h:mm:ss), Updated on
// each tick and Finished when the time is reached.
using System;
using Monosyne;
using SF.Common.Utils;

namespace BRITEVEX.Wall.API.WallTrade
{
    public class WallTradeNextAskTimer : IDisposable
    {
        private readonly CountDownTimer _timer = new CountDownTimer();
        private TimeSpan _left = TimeSpan.Zero;

        public event Action Updated = delegate { };

        public event Action Finished = delegate { };

        public WallTradeNextAskTimer()
        {
            _timer.Tick += OnTick;
            _timer.Expire += OnExpire;
        }

        public IFramePulse FramePulse { get; private set; }

        /// <summary>The frame pulse of the view the timer is shown on.</summary>
        public WallTradeNextAskTimer WithFramePulse(IFramePulse framePulse)
        {
            FramePulse = framePulse;
            return this;
        }

        /// <summary>Whether the time to the next ask is still running.</summary>
        public bool IsActive => _left > TimeSpan.Zero;

        public string TimerText => _left.ToString(@"h\:mm\:ss");

        public void SetNextAskTime(DateTime nextAskUtc)
        {
            _left = nextAskUtc > DateTime.UtcNow ? nextAskUtc - DateTime.UtcNow : TimeSpan.Zero;
            _timer.ResetAndStart(nextAskUtc);
        }

        private void OnTick(TimeSpan left)
        {
            _left = left < TimeSpan.Zero ? TimeSpan.Zero : left;
            Updated();
        }

        private void OnExpire()
        {
            _left = TimeSpan.Zero;
            Finished();
        }

        public void Dispose()
        {
            _timer.Tick -= OnTick;
            _timer.Expire -= OnExpire;
            _timer.Dispose();
        }
    }
}
