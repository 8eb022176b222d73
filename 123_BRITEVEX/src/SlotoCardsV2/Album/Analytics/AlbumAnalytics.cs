/*
 * Turns album screen actions into analytics events logged through SlotomaniaAnalytics. Numeric ids
 * and flags are converted to strings and passed to typed ES event builders, and the remaining
 * methods log fixed event names. The album open source enum is turned into a name by the injected
 * converter before logging.
 */
using BRITEVEX.Analytics;
using BRITEVEX.Analytics.EventStreaming.Events;
using BRITEVEX.SlotoCardsV2.API.Gallery;

namespace BRITEVEX.SlotoCardsV2.Album.Analytics
{
    class AlbumAnalytics : IAlbumAnalytics
    {
        private readonly SlotomaniaAnalytics _analytics;
        private readonly IGalleryOpenSourceConverter _sourceConverter;

        public AlbumAnalytics(SlotomaniaAnalytics analytics, IGalleryOpenSourceConverter sourceConverter)
        {
            _analytics = analytics;
            _sourceConverter = sourceConverter;
        }

        public void AlbumOpened(int albumId, int iteration, GalleryOpenSource source)
        {
            var sourceName = _sourceConverter.ConvertToString(source);

            // Ids are sent as decimal strings; for example, albumId 12 and iteration 3 become "12"
            // and "3".
            _analytics.LogEvent(ES.CollectiblesAlbumOpenedEvent(albumId.ToString(), iteration.ToString(), sourceName));
        }

        public void SetOpened(int albumId, int setId) => _analytics.LogEvent(ES.CollectiblesSetClickedEvent(albumId.ToString(), setId.ToString()));

        public void CardInfoClicked(int cardId) => _analytics.LogEvent(ES.CollectiblesBigCardInfoButtonClickedEvent(cardId.ToString()));

        public void MenuItemClicked(string item) => _analytics.LogEvent(ES.CollectiblesMenuClickedEvent(item));

        /// <summary>
        /// bool.ToString gives the capitalised "True" or "False", and that is the value the event
        /// carries.
        /// </summary>
        public void MenuShowed(bool showed) => _analytics.LogEvent(ES.CollectiblesMenuShowedEvent(showed.ToString()));

        public void TutorialClicked() => _analytics.LogEvent(ES.Event("COLLECTIBLES_SHOW_ME_TUTORIAL_CLICKED"));

        public void AlbumShinyChallengeIndicationClicked() => _analytics.LogEvent(ES.Event("COLLECTIBLES_SHINY_CHALLENGE_CLICKED"));

        public void AceChallengeIndicationClicked() => _analytics.LogEvent(ES.Event("COLLECTIBLES_ACE_CHALLENGE_INDICATION_CLICKED"));

        public void RecompleteClicked() => _analytics.LogEvent(ES.Event("COLLECTIBLES_RECOMPLETE_CLICKED"));

        public void ConvertDuplicatesClicked() => _analytics.LogEvent(ES.Event("COLLECTIBLES_CONVERT_DUPLICATES_CLICKED"));

        /// <summary>
        /// Unlike the other fixed-name methods, this one passes a fixed "album_convert" argument to
        /// a typed event builder instead of using ES.Event.
        /// </summary>
        public void LogOnConversationIndicationClick() => _analytics.LogEvent(ES.AlbumRecomplitionConvertDuplicatesEvent("album_convert"));
    }
}
