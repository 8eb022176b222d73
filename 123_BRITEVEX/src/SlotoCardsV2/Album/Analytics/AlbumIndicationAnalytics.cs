/*
 * Logs one fixed analytics event, COLLECTIBLES_ALBUM_WOS2_INDICATION_CLICK, through the injected
 * ISlotomaniaAnalytics each time LogOnWosIndicationClick is called.
 */
using BRITEVEX.Analytics;
using BRITEVEX.Analytics.EventStreaming.Events;

namespace BRITEVEX.SlotoCardsV2.Album.Analytics
{
    public class AlbumIndicationAnalytics : IAlbumIndicationAnalytics
    {
        private readonly ISlotomaniaAnalytics _analytics;

        public AlbumIndicationAnalytics(ISlotomaniaAnalytics analytics)
        {
            _analytics = analytics;
        }

        public void LogOnWosIndicationClick()
        {
            // A new event object is built for every click; none is cached.
            var wosIndicationEvent = ES.Event("COLLECTIBLES_ALBUM_WOS2_INDICATION_CLICK");
            _analytics.LogEvent(wosIndicationEvent);
        }
    }
}
