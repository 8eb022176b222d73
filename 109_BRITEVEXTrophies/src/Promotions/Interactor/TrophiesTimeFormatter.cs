/*
 * Adapts the shared time-to-end formatting to the timer's ITimeFormatter interface, passing along
 * the plural text resolver given at construction so every formatted value is built with that
 * resolver.
 */
using SF.Common.Utils;
using BRITEVEX.Localization.API.PluralText;
using BRITEVEX.Viper.Extensions.Timer.Presenter;

namespace BRITEVEX.Trophies.Promotions.Interactor
{
    public class TrophiesTimeFormatter : ITimeFormatter
    {
        private readonly IPluralTextResolver _pluralTextResolver;

        public TrophiesTimeFormatter(IPluralTextResolver pluralTextResolver)
        {
            _pluralTextResolver = pluralTextResolver;
        }

        public string FormatTime(long timeValue)
        {
            return TimeFormatter.FormatTimeToEnd(timeValue, _pluralTextResolver);
        }
    }
}
