/*
 * Maps each gallery open source value to the fixed name used in analytics, and back again. It uses
 * two dictionaries that the constructor fills with the same eleven pairs. A lookup that misses in
 * either direction falls back to Unknown.
 */
using BRITEVEX.SlotoCardsV2.API.Gallery;
using System.Collections.Generic;

namespace BRITEVEX.SlotoCardsV2.Album.Analytics
{
    class GalleryOpenSourceConverter : IGalleryOpenSourceConverter
    {
        /// <summary>
        /// Each of these names must stay unique, because _mapBySourceName is keyed by them and a
        /// duplicate key makes the collection initializer throw in the constructor.
        /// </summary>
        private const string Unknown = "unknown";
        private const string Lobby = "lobby_button";
        private const string Archive = "archive";
        private const string Deeplink = "deeplink";
        private const string Gift = "gift";
        private const string CardsReceivedPopup = "cards_received_popup";
        private const string HotToday = "hot_today_in_app";
        private const string LobbyBanner = "lobby_banner";
        private const string InApp = "in_app";
        private const string NewsFeed = "news_feed";
        private const string LevelMap = "level_map";

        private readonly Dictionary<GalleryOpenSource, string> _mapBySourceType;
        private readonly Dictionary<string, GalleryOpenSource> _mapBySourceName;

        public GalleryOpenSourceConverter() {
            _mapBySourceType = new Dictionary<GalleryOpenSource, string> {
                { GalleryOpenSource.Unknown, Unknown },
                { GalleryOpenSource.Lobby, Lobby },
                { GalleryOpenSource.Archive, Archive },
                { GalleryOpenSource.Deeplink, Deeplink },
                { GalleryOpenSource.Gift, Gift },
                { GalleryOpenSource.CardsReceivedPopup, CardsReceivedPopup },
                { GalleryOpenSource.HotToday, HotToday },
                { GalleryOpenSource.LobbyBanner, LobbyBanner },
                { GalleryOpenSource.InApp, InApp },
                { GalleryOpenSource.LevelMap, LevelMap },
                { GalleryOpenSource.NewsFeed, NewsFeed } };

            // The reverse map repeats the forward pairs by hand, so a new source must be added to
            // both maps. Otherwise it converts one way and falls back to unknown the other way.
            _mapBySourceName = new Dictionary<string, GalleryOpenSource> {
                { Unknown, GalleryOpenSource.Unknown },
                { Lobby, GalleryOpenSource.Lobby },
                { Archive, GalleryOpenSource.Archive },
                { Deeplink, GalleryOpenSource.Deeplink },
                { Gift, GalleryOpenSource.Gift },
                { CardsReceivedPopup, GalleryOpenSource.CardsReceivedPopup },
                { HotToday, GalleryOpenSource.HotToday },
                { LobbyBanner, GalleryOpenSource.LobbyBanner },
                { InApp, GalleryOpenSource.InApp },
                { LevelMap, GalleryOpenSource.LevelMap },
                { NewsFeed, GalleryOpenSource.NewsFeed } };
        }

        public string ConvertToString(GalleryOpenSource openSource)
        {
            // An enum value with no entry, including a cast integer outside the listed members,
            // becomes "unknown".
            return _mapBySourceType.ContainsKey(openSource) ? _mapBySourceType[openSource] : Unknown;
        }

        public GalleryOpenSource ConvertToSource(string sourceName)
        {
            // Matching uses the default case-sensitive comparer: "lobby_button" gives Lobby while
            // "Lobby" gives Unknown, and a null name throws from ContainsKey instead of falling
            // back.
            return _mapBySourceName.ContainsKey(sourceName) ? _mapBySourceName[sourceName] : GalleryOpenSource.Unknown;
        }
    }
}
