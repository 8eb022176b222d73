// Stand-in for the framework's countdown presenter (BRITEVEX.Viper.Extensions.Timer.Presenter.TimerPresenter): shows the
// time left (TimerData, milliseconds; the formatter is given ticks) on its view through the formatter, once at the start and then each second, and completes when
// the time has run out (at once when none is left).
using System;
using System.Threading.Tasks;
using BRITEVEX.Viper.Extensions.Timer.View;

namespace BRITEVEX.Viper.Extensions.Timer.Presenter
{
    public class TimerPresenter : PresenterBase
    {
        private const int TickMilliseconds = 1000;

        private readonly TimerData _data;
        private readonly ITimeFormatter _formatter;
        private readonly ITimerView _view;
        private DateTime _end;

        public TimerPresenter(TimerData data, ITimeFormatter formatter, ITimerView view)
        {
            _data = data;
            _formatter = formatter;
            _view = view;
        }

        protected override Task OnInitialize()
        {
            _end = DateTime.UtcNow.AddMilliseconds(Math.Max(0, _data.TimeLeft));
            Tick();
            return Task.CompletedTask;
        }

        private void Tick()
        {
            if (Completed)
                return;
            var left = (long)Math.Max(0, (_end - DateTime.UtcNow).TotalMilliseconds);
            _view.SetTimer(_formatter.FormatTime(TimeSpan.FromMilliseconds(left).Ticks));
            if (left <= 0)
            {
                Complete();
                return;
            }
            Task.Delay((int)Math.Min(left, TickMilliseconds), DisposeToken)
                .ContinueWith(t =>
                {
                    if (!t.IsCanceled)
                        Tick();
                }, DisposeToken, TaskContinuationOptions.None, Scheduler);
        }

        protected override void OnDispose()
        {
        }
    }
}
