/*
 * Adapts playlist impression and click events to the shared analytics logger; each method builds
 * one event through ES and logs it.
 */
using BRITEVEX.Analytics;
using BRITEVEX.Analytics.EventStreaming.Events;

namespace BRITEVEX.MachinePlaylists.Service.Analytics
{
    public class MachinePlaylistsAnalytics : IMachinePlaylistsAnalytics
    {
        private readonly SlotomaniaAnalytics _analytics;

        public MachinePlaylistsAnalytics(SlotomaniaAnalytics analytics)
        {
            _analytics = analytics;
        }

        public void TrackMachinePlaylistsBannerImpressionSuccess(string listId, string coverType)
        {
            _analytics.LogEvent(ES.MachinePlaylistsBannerImpressionSuccessEvent(listId, coverType));
        }

        /// <summary>
        /// The exception argument is a reason text from the controller, not an exception object.
        /// </summary>
        public void TrackMachinePlaylistsBannerImpressionFailed(string listId, string exception)
        {
            _analytics.LogEvent(ES.MachinePlaylistsBannerImpressionFailedEvent(listId, exception));
        }

        public void TrackMachinePlaylistsBannerClickAction(string eventGuid, string listId, string clickActionType,
            string machineId, string machinePosition)
        {
            // eventGuid is the playlists response Guid. machineId and machinePosition arrive as
            // empty strings for expand and collapse clicks.
            _analytics.LogEvent(ES.MachinePlaylistsBannerClickActionEvent(listId, listId, eventGuid, clickActionType,
                machineId, machinePosition));
        }
    }
}
