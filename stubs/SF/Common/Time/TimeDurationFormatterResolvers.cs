// Stand-in for the framework's plural texts of a duration (SF.Common.Time.TimeDurationFormatterResolvers): the day,
// hour and minute texts ("{0} days"), each made the first time a duration needs it.
using System;
using BRITEVEX.Localization.API.PluralText;

namespace SF.Common.Time
{
    public class TimeDurationFormatterResolvers
    {
        private readonly Lazy<IPluralTextResolver> _days;
        private readonly Lazy<IPluralTextResolver> _hours;
        private readonly Lazy<IPluralTextResolver> _minutes;

        public TimeDurationFormatterResolvers(Func<IPluralTextResolver> days, Func<IPluralTextResolver> hours, Func<IPluralTextResolver> minutes)
        {
            _days = new Lazy<IPluralTextResolver>(days);
            _hours = new Lazy<IPluralTextResolver>(hours);
            _minutes = new Lazy<IPluralTextResolver>(minutes);
        }

        public IPluralTextResolver Days => _days.Value;

        public IPluralTextResolver Hours => _hours.Value;

        public IPluralTextResolver Minutes => _minutes.Value;
    }
}
