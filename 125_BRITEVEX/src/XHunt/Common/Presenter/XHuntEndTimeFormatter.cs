/*
 * Adapts the timer's ITimeFormatter contract to the shared TimeFormatter.FormatTimeToEnd helper.
 * It passes the injected plural text resolver on each call, so the produced time-to-end text
 * follows that resolver's plural forms.
 */
using SF.Common.Utils;
using BRITEVEX.Localization.API.PluralText;
using BRITEVEX.Viper.Extensions.Timer.Presenter;

namespace BRITEVEX.XHunt.Common.Presenter
{
    public class XHuntEndTimeFormatter : ITimeFormatter
    {
        private readonly IPluralTextResolver _timerTextResolver;

        public XHuntEndTimeFormatter(IPluralTextResolver timerTextResolver)
        {
            _timerTextResolver = timerTextResolver;
        }

        public string FormatTime(long timeValue)
        {
            return TimeFormatter.FormatTimeToEnd(timeValue, _timerTextResolver);
        }
    }
}
