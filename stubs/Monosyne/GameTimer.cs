// Stand-in for the Monosyne engine's timer: Elapsed is raised after the interval (once, or every interval) on the
// thread that started it, when that thread has a synchronization context (the game thread does).
using System;
using System.Threading;

namespace Monosyne
{
    public class GameTimer
    {
        public enum TimerMode
        {
            OneShot,
            Periodic
        }

        private readonly int _intervalMs;
        private readonly TimerMode _mode;
        private Timer _timer;
        private int _generation;

        public GameTimer(int intervalMs, TimerMode mode)
        {
            _intervalMs = intervalMs;
            _mode = mode;
        }

        public event Action Elapsed;

        public void Start()
        {
            Stop();
            var context = SynchronizationContext.Current;
            var generation = ++_generation;
            _timer = new Timer(_ =>
            {
                if (context != null)
                    context.Post(__ => Fire(generation), null);
                else
                    Fire(generation);
            }, null, Math.Max(0, _intervalMs), _mode == TimerMode.Periodic ? Math.Max(1, _intervalMs) : Timeout.Infinite);
        }

        public void Stop()
        {
            _generation++;
            _timer?.Dispose();
            _timer = null;
        }

        private void Fire(int generation)
        {
            // A stop (or restart) after the timer fired but before the post ran cancels this tick.
            if (generation != _generation)
                return;
            if (_mode == TimerMode.OneShot)
                Stop();
            Elapsed?.Invoke();
        }
    }
}
