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

        /// <summary>A timer to the end time that ticks every interval (milliseconds) instead of once a second.</summary>
        public CountDownTimer(DateTime endTime, CountDownMode mode, int intervalMs)
        {
            _timer = new GameTimer(intervalMs, GameTimer.TimerMode.Periodic);
            _timer.Elapsed += OnTick;
            Reset(endTime);
        }

        public event Action<TimeSpan> Tick = left => { };

        public event Action Expire = () => { };

        public void ResetAndStart(DateTime endTime)
        {
            Reset(endTime);
            Start();
        }

        /// <summary>Starts again, to end the given milliseconds from now.</summary>
        public void ResetAndStart(int durationMs) => ResetAndStart(DateTime.UtcNow.AddMilliseconds(durationMs));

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
            var left = _endTime - DateTime.UtcNow;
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
