// Stand-in for the framework's time formatting parameters (SF.Common.Utils.FormatTimeParameters): the TimeSpan format a
// time left is written with (and the plural day word and the text it goes into, when given), made by its builder.
namespace SF.Common.Utils
{
    public class FormatTimeParameters
    {
        /// <summary>The default format.</summary>
        public static FormatTimeParameters Empty { get; } = new FormatTimeParameters();

        public string TimeFormat { get; private set; } = @"hh\:mm\:ss";

        /// <summary>The plural word for days: a time left of a day or more is written in days with it.</summary>
        public BRITEVEX.Localization.API.PluralText.IPluralTextResolver DayResolver { get; private set; }

        /// <summary>The text the time is written into ({0}), or put before it.</summary>
        public string TimeText { get; private set; }

        public class Builder
        {
            private readonly FormatTimeParameters _parameters = new FormatTimeParameters();

            public Builder WithTimeFormat(string timeFormat)
            {
                _parameters.TimeFormat = timeFormat;
                return this;
            }

            public Builder WithPluralDayResolver(BRITEVEX.Localization.API.PluralText.IPluralTextResolver dayResolver)
            {
                _parameters.DayResolver = dayResolver;
                return this;
            }

            public Builder WithTimeText(string timeText)
            {
                _parameters.TimeText = timeText;
                return this;
            }

            public FormatTimeParameters Build() => _parameters;
        }
    }
}
