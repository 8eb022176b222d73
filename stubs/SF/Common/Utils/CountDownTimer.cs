// Stand-in for the framework's countdown timer (SF.Common.Utils.CountDownTimer): a game timer ticking once a second on
// the thread that started it (the game thread), with the time left to the end time; at the end it ticks zero, stops and
// raises Expire. A new one for each caller (CountDownTimerModule).
using System;
using Autofac;
using BRITEVEX.AutofacExtensions;
using Monosyne;

namespace SF.Common.Utils
{
    public class CountDownTimer : ICountDownTimer
    {
        private readonly GameTimer _timer;
        private DateTime _endTime = DateTime.UtcNow;

        public CountDownTimer()
            : this(DateTime.UtcNow, CountDownMode.Seconds, 1000)
        {
        }

        /// <summary>A timer to the end time, ticking once a second.</summary>
        public CountDownTimer(DateTime endTime)
            : this(endTime, CountDownMode.Seconds, 1000)
        {
        }

        /// <summary>A timer to the end time that ticks every interval (milliseconds) instead of once a second.</summary>
        public CountDownTimer(DateTime endTime, CountDownMode mode, int intervalMs)
        {
            _timer = new GameTimer(intervalMs, GameTimer.TimerMode.Periodic);
            _timer.Elapsed += OnTick;
            Reset(endTime);
        }

        /// <summary>A timer to the end time on the game's clock that ticks every interval (milliseconds); the time left is
        /// told by the date time service (125/CasinoGuard's timers).</summary>
        public CountDownTimer(Game game, SF.Common.Time.IDateTimeService dateTimeService, DateTime endTime,
            CountDownMode mode = CountDownMode.Seconds, int intervalMs = 1000)
            : this(endTime, mode, intervalMs)
        {
            _now = dateTimeService.UtcNow;
        }

        private readonly Func<DateTime> _now = () => DateTime.UtcNow;

        /// <summary>Set to end the given milliseconds from now (started by Start).</summary>
        public void ResetWithDuration(int durationMs) => Reset(_now().AddMilliseconds(durationMs));

        public event Action<TimeSpan> Tick = left => { };

        public event Action Expire = () => { };

        public void ResetAndStart(DateTime endTime)
        {
            Reset(endTime);
            Start();
        }

        /// <summary>Starts again, to end the given milliseconds from now.</summary>
        public void ResetAndStart(int durationMs) => ResetAndStart(_now().AddMilliseconds(durationMs));

        public void Reset(DateTime endTime)
        {
            _endTime = endTime.Kind == DateTimeKind.Local ? endTime.ToUniversalTime() : endTime;
        }

        public void Start()
        {
            _timer.Start();
            OnTick();
        }

        public void Stop() => _timer.Stop();

        public void Dispose() => _timer.Stop();

        private void OnTick()
        {
            var left = _endTime - _now();
            if (left > TimeSpan.Zero)
            {
                Tick(left);
                return;
            }

            _timer.Stop();
            Tick(TimeSpan.Zero);
            Expire();
        }
    }

    public class CountDownTimerModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<CountDownTimer>().AsSelf().As<ICountDownTimer>();
        }
    }
}
