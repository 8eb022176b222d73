// Stand-in for the framework's event-stream events of the card album's recompletion and duplicate conversion
// (BRITEVEX.Analytics.EventStreaming.Events.ES).
using EventStreaming;

namespace BRITEVEX.Analytics.EventStreaming.Events
{
    public static partial class ES
    {
        /// <summary>A step of the album recompletion screens (intro, offer, info).</summary>
        public static EventStreamEvent AlbumRecompletionEvent(string eventType) =>
            Event(nameof(AlbumRecompletionEvent), ("eventType", eventType));

        /// <summary>A step of the duplicate cards conversion popups.</summary>
        public static EventStreamEvent AlbumRecompletionV2Event(string eventType) =>
            Event(nameof(AlbumRecompletionV2Event), ("eventType", eventType));

        /// <summary>The duplicate conversion was opened; source tells from where ("lobby_convert": the lobby banner).</summary>
        public static EventStreamEvent AlbumRecomplitionConvertDuplicatesEvent(string source) =>
            Event(nameof(AlbumRecomplitionConvertDuplicatesEvent), ("source", source));
    }
}
