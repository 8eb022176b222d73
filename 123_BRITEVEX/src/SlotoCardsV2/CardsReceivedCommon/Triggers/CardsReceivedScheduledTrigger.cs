/*
 * A trigger driven by a countdown timer. Schedule sets a UTC expiry and starts the timer. Ticks
 * store the remaining milliseconds, and on expiry the pending state is cleared and Fired is raised
 * with TriggerType. Enable subscribes to the timer and resumes any pending countdown. Disable
 * stops the timer and unsubscribes but keeps the remaining time, so a later Enable can continue.
 * _timeLeft holds -1 when idle and a positive value while a countdown is pending.
 */
using SF.Common.Time;
using System;
using SF.Common.Utils;
using Monosyne.Ext;
using XLog;

namespace BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Triggers
{
    internal class CardsReceivedScheduledTrigger : ICardsReceivedScheduledTrigger
    {
        private const string Scheduled = "CardsReceivedScheduledTrigger";
        private readonly ICountDownTimer _timer;
        private readonly IDateTimeService _dateTimeService;
        protected bool _enabled;
        /// <summary>
        /// -1 marks idle. Any value above zero means a countdown is pending, and Schedule and
        /// ScheduleLoginTrigger both test for that.
        /// </summary>
        protected double _timeLeft = -1.0;

        public CardsReceivedScheduledTrigger(
            ICountDownTimer timer,
            IDateTimeService dateTimeService,
            string triggerType = Scheduled)
        {
            _timer = timer;
            _dateTimeService = dateTimeService;
            TriggerType = triggerType;
        }

        public string TriggerType { get; }

        public event Action<string> Fired = delegate { };

        public void Enable()
        {
            _enabled = true;
            Subscribe();

            // A countdown left pending by Disable is resumed with Start rather than rescheduled.
            if (_timeLeft > 0.0)
            {
                Log.Info($"{TriggerType} re-started with {_timeLeft} ms left.");
                _timer.Start();
            }
        }

        public void Disable()
        {
            _enabled = false;
            if (_timeLeft > 0.0)
                Log.Info($"{TriggerType} stopped with {_timeLeft} ms left.");
            _timer.Stop();

            Unsubscribe();
        }

        public void Schedule(double duration)
        {
            // Scheduling is ignored while disabled or while a countdown is pending. For example,
            // Schedule(5000) with 2000 ms left changes nothing.
            if (!_enabled || _timeLeft > 0.0)
                return;

            Log.Info(string.Format("{0} scheduled with {1} ms.", TriggerType, duration));

            // The expiry is UtcNow from the date service plus the duration, for example 30000 ms
            // gives a time 30 seconds from now.
            var expireDate = _dateTimeService.UtcNow() + TimeSpan.FromMilliseconds(duration);
            _timeLeft = duration;
            _timer.ResetAndStart(expireDate);
        }

        public void Reset()
        {
            // Reset clears only the countdown. The enabled state and the timer subscriptions are
            // left unchanged.
            Log.Info($"{TriggerType} reseted with {_timeLeft}ms left.");
            _timer.Stop();
            _timeLeft = -1.0;
        }
        
        public void Dispose()
        {
            Disable();
            Reset();
        }

        private void OnTimerExpired()
        {
            Log.Info($"{TriggerType} fired.");
            // The state is cleared before Fired is raised, so a handler can schedule again at
            // once.
            _timeLeft = -1.0;
            Fired.Invoke(TriggerType);
        }

        private void OnTimerTick(TimeSpan tickTimeSpan)
        {
            // The tick's value is stored as the remaining time. Disable and Enable report it in
            // their logs.
            _timeLeft = tickTimeSpan.TotalMilliseconds;
        }

        private void Subscribe()
        {
            _timer.Expire += OnTimerExpired;
            _timer.Tick += OnTimerTick;
        }

        private void Unsubscribe()
        {
            _timer.Expire -= OnTimerExpired;
            _timer.Tick -= OnTimerTick;
        }

        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(CardsReceivedScheduledTrigger));
    }
}
