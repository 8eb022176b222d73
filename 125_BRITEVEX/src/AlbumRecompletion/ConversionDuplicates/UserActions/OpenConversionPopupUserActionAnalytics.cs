/*
 * Logs the conversion-duplicates analytics event with the source value "lobby_convert" when the
 * lobby banner is clicked.
 */
using BRITEVEX.Analytics;
using BRITEVEX.Analytics.EventStreaming.Events;

namespace BRITEVEX.AlbumRecompletion.ConversionDuplicates.UserActions
{
    public class OpenConversionPopupUserActionAnalytics : IOpenConversionPopupUserActionAnalytics
    {
        private readonly ISlotomaniaAnalytics _analytics;

        public OpenConversionPopupUserActionAnalytics(ISlotomaniaAnalytics analytics)
        {
            _analytics = analytics;
        }

        public void LogOnBannerClickEvent()
        {
            _analytics.LogEvent(ES.AlbumRecomplitionConvertDuplicatesEvent("lobby_convert"));
        }
    }
}
