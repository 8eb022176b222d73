// Stand-in for the framework's event-stream events of the lobby's machine playlists (BRITEVEX.Analytics.EventStreaming.Events.ES).
using EventStreaming;

namespace BRITEVEX.Analytics.EventStreaming.Events
{
    public static partial class ES
    {
        /// <summary>A playlist's banner was shown, with its cover type.</summary>
        public static EventStreamEvent MachinePlaylistsBannerImpressionSuccessEvent(string listId, string coverType) =>
            Event(nameof(MachinePlaylistsBannerImpressionSuccessEvent), ("listId", listId), ("coverType", coverType));

        /// <summary>A playlist's banner could not be shown, and why.</summary>
        public static EventStreamEvent MachinePlaylistsBannerImpressionFailedEvent(string listId, string exception) =>
            Event(nameof(MachinePlaylistsBannerImpressionFailedEvent), ("listId", listId), ("exception", exception));

        /// <summary>The player tapped a playlist's banner (expand, collapse) or a game in it (its id and place).</summary>
        public static EventStreamEvent MachinePlaylistsBannerClickActionEvent(string listId, string bannerId, string eventGuid,
            string clickActionType, string machineId, string machinePosition) =>
            Event(nameof(MachinePlaylistsBannerClickActionEvent), ("listId", listId), ("bannerId", bannerId), ("eventGuid", eventGuid),
                ("clickActionType", clickActionType), ("machineId", machineId), ("machinePosition", machinePosition));
    }
}
