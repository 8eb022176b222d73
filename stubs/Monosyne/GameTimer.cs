// Stand-in for the Monosyne engine's timer: Elapsed is raised after the interval (once, or every interval) on the
// thread that started it, when that thread has a synchronization context (the game thread does). A timer made with
// a frame pulse counts the frames' time instead (Loop and Repeating go on every interval).
using System;
using System.Threading;

namespace Monosyne
{
    public class GameTimer
    {
        public enum TimerMode
        {
            OneShot,
            Periodic,
            Loop,
            Repeating,
            /// <summary>As Repeating (088's send button and gift timers).</summary>
            Repeat = Repeating,
            /// <summary>As Periodic (125/Saga's widget and event island timers).</summary>
            AutoReset = Periodic,
            ScaledPeriodic = Periodic,
            /// <summary>Every interval from the start, as Repeating (088's item timers).</summary>
            FromNow = Repeating,
            /// <summary>Once, as OneShot (107's emoji bubble and inactivity timers).</summary>
            OneTime = OneShot,
            NoRepeat = OneShot,
            /// <summary>Goes on every interval until stopped, as Repeating (107's avatar spin delay).</summary>
            Continue = Repeating,
            /// <summary>Every interval until stopped, as Repeating (125's level rush countdown).</summary>
            SingleRunTimer = Repeating,
            /// <summary>Every interval until stopped, as Repeating (125's farm map idle animations).</summary>
            Looping = Repeating,
            /// <summary>Every interval until stopped, as Repeating (125/CasinoGuard's countdown text).</summary>
            Infinity = Repeating,
            /// <summary>Once, as OneShot (125's level map widget tooltip).</summary>
            Discrete = OneShot,
            /// <summary>Once, as OneShot (103's save tooltip hiding).</summary>
            Once = OneShot,
            /// <summary>Once a restart, as OneShot (125's saga jackpot panel tooltip).</summary>
            Singleshot = OneShot,
            /// <summary>Every interval until stopped, as Repeating (125's saga jackpot prize pools refresh).</summary>
            Reset = Repeating,
            /// <summary>Once, as OneShot (125's jackpot pool, tournament icon and preloader auto-hide timers).</summary>
            CountDown = OneShot,
            Simple = OneShot,
            Single = OneShot,
            EaseOut,
            RealTime,
            /// <summary>Every interval until stopped, as Repeating (125/BlastGame's widget countdown).</summary>
            Accumulative = Repeating,
            /// <summary>Once, as OneShot (125/DoorsGame's widget).</summary>
            ONE_SHOT = OneShot
        }

        private readonly IFramePulse _framePulse;
        private float _counted;
        private bool _counting;

        public GameTimer(float intervalMs, IFramePulse framePulse, TimerMode mode = TimerMode.OneShot)
        {
            _intervalMs = (int)intervalMs;
            _framePulse = framePulse;
            _mode = mode;
        }

        private void OnFrame(float frameTimeMs)
        {
            _counted += frameTimeMs;
            if (_counted < _intervalMs)
                return;
            _counted = 0;
            if (_mode == TimerMode.OneShot)
                Stop();
            Elapsed?.Invoke();
        }

        private int _intervalMs;
        private readonly TimerMode _mode;
        private Timer _timer;
        private int _generation;

        public GameTimer(float intervalMs, TimerMode mode) : this((int)intervalMs, mode)
        {
        }

        /// <summary>A timer that fires every interval until stopped (103's dice timer ticker).</summary>
        /// <summary>The same, for an interval given in a float.</summary>
        public GameTimer(float intervalMs) : this((int)intervalMs)
        {
        }

        public GameTimer(int intervalMs) : this(intervalMs, TimerMode.Periodic)
        {
        }

        public GameTimer(int intervalMs, TimerMode mode)
        {
            _intervalMs = intervalMs;
            _mode = mode;
        }

        /// <summary>A periodic timer that fires first after the initial delay, then every interval.</summary>
        public GameTimer(int initialDelayMs, int intervalMs)
        {
            _initialDelayMs = initialDelayMs;
            _intervalMs = intervalMs;
            _mode = TimerMode.Periodic;
        }

        /// <summary>As the periodic timer with an initial delay, the times in fractions of milliseconds.</summary>
        public GameTimer(float initialDelayMs, float intervalMs) : this((int)initialDelayMs, (int)intervalMs)
        {
        }

        /// <summary>A periodic timer on the frame pulse that runs from its making (125/Adventures' seconds tickers, which
        /// never start it), firing every interval.</summary>
        public GameTimer(float initialDelayMs, float intervalMs, IFramePulse framePulse)
            : this(intervalMs, framePulse, TimerMode.Periodic)
        {
            _initialDelayMs = (int)initialDelayMs;
            Start();
        }

        private readonly int _initialDelayMs = -1;
        private DateTime _startedAt;
        private bool _running;

        /// <summary>The milliseconds left until the timer fires next: the whole interval while it is not running.</summary>
        public float Left
        {
            get
            {
                if (_counting)
                    return Math.Max(0, _intervalMs - _counted);
                if (!_running)
                    return _intervalMs;
                var delay = _initialDelayMs >= 0 ? _initialDelayMs : _intervalMs;
                return (float)Math.Max(0, delay - (DateTime.UtcNow - _startedAt).TotalMilliseconds);
            }
        }

        public event Action Elapsed;

        /// <summary>Raises Elapsed at once (a tick ahead of the interval; 125/BlastGame's progress panel).</summary>
        public void Fire() => Elapsed?.Invoke();

        public void Start()
        {
            Stop();
            if (_framePulse != null)
            {
                _counted = 0;
                _counting = true;
                _framePulse.FramePulsate += OnFrame;
                return;
            }
            var context = SynchronizationContext.Current;
            var generation = ++_generation;
            _startedAt = DateTime.UtcNow;
            _running = true;
            _timer = new Timer(_ =>
            {
                if (context != null)
                    context.Post(__ => Fire(generation), null);
                else
                    Fire(generation);
            }, null, Math.Max(0, _initialDelayMs >= 0 ? _initialDelayMs : _intervalMs), _mode != TimerMode.OneShot ? Math.Max(1, _intervalMs) : Timeout.Infinite);
        }

        /// <summary>Counts the interval again from now.</summary>
        public void Reset()
        {
            if (_counting)
                _counted = 0;
        }

        /// <summary>As ResetTo, the interval in fractions of milliseconds.</summary>
        public void ResetTo(float intervalMs) => ResetTo((int)intervalMs);

        /// <summary>Counts the new interval from now (a running timer goes on with it).</summary>
        public void ResetTo(int intervalMs)
        {
            _intervalMs = intervalMs;
            if (_counting)
                _counted = 0;
            else if (_timer != null)
                Start();
        }

        public void Stop()
        {
            if (_counting)
            {
                _counting = false;
                _framePulse.FramePulsate -= OnFrame;
            }
            _generation++;
            _running = false;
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

        /// <summary>As Wait with the interval in milliseconds.</summary>
        public static System.Threading.Tasks.Task Wait(System.TimeSpan interval, IFramePulse framePulse, CancellationToken cancellationToken = default(CancellationToken)) =>
            Wait((int)interval.TotalMilliseconds, framePulse, cancellationToken);

        /// <summary>Completes once the frames' time has reached the interval (cancelled with the token).</summary>
        public static System.Threading.Tasks.Task Wait(int intervalMs, IFramePulse framePulse, CancellationToken cancellationToken = default(CancellationToken))
        {
            var done = new System.Threading.Tasks.TaskCompletionSource<bool>(System.Threading.Tasks.TaskCreationOptions.RunContinuationsAsynchronously);
            var timer = new GameTimer(intervalMs, framePulse, TimerMode.OneShot);
            var registration = cancellationToken.Register(() =>
            {
                timer.Stop();
                done.TrySetCanceled(cancellationToken);
            });
            timer.Elapsed += () =>
            {
                registration.Dispose();
                done.TrySetResult(true);
            };
            timer.Start();
            return done.Task;
        }
    }
}
