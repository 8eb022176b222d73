// Stand-in for the framework's countdown text in whole hours (BRITEVEX.Viper.Extensions.Timer.Presenter.
// EndFullHoursTimerFormatter): the time left as hours:minutes:seconds, the hours counted in full (26:00:05, not 1d).
using System;

namespace BRITEVEX.Viper.Extensions.Timer.Presenter
{
    public class EndFullHoursTimerFormatter : ITimeFormatter
    {
        public string FormatTime(long timeValue)
        {
            var left = TimeSpan.FromTicks(Math.Max(0, timeValue));
            return $"{(long)left.TotalHours:00}:{left.Minutes:00}:{left.Seconds:00}";
        }
    }
}
