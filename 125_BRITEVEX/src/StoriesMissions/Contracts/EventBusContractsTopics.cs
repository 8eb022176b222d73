/*
 * Holds the event bus topic and event names used by stories missions. All four topics, plus
 * ShowMissionPanel, MissionPanelFail, ProgressUpdatedOnPanel, LastFlyIconWatermarkLanded,
 * EndFreeSpins and GetInitialSlotActivities, carry the same values as in the stories contracts.
 * Any change must be made in both copies.
 */
using EventBus;
// ReSharper disable InconsistentNaming

namespace BRITEVEX.StoriesMissions.Contracts
{
    internal static class EventBusContractsTopics
    {
        public const string SMStoriesMissionsTopic = "BRITEVEX.StoriesMissions";
        public const string SMIconWatermarksTopic = "BRITEVEX.IconWatermarks";
        public const string SMStoriesSlotTopic = "BRITEVEX.StoriesSlot";
        public const string SMMachinesTopic = "BRITEVEX.Machines";
    }

    internal static class EventBusContractsEvents
    {
        public const string ShowMissionPanelNotification = "ShowMissionPanel";
        public const string MissionPanelFailNotification = "MissionPanelFail";

        /// <summary>
        /// These two event names appear only in this copy.
        /// </summary>
        public const string UpdateEvteriaStoriesIconWatermarksNotification = "UpdateEvteriaStoriesIconWatermarks";
        public const string FirstFlyIconWatermarkLandedNotification = "FirstFlyIconWatermarkLanded";

        public const string ProgressUpdatedOnPanelNotification = "ProgressUpdatedOnPanel";

        public const string LastFlyIconWatermarkLandedNotification = "LastFlyIconWatermarkLanded";

        // Free Spins
        public const string BeginFreeSpinsNotification = "BeginFreeSpins";
        /// <summary>
        /// Pairs with BeginFreeSpins above.
        /// </summary>
        public const string EndFreeSpinsNotification = "EndFreeSpins";

        public const string GetInitialSlotActivitiesNotification = "GetInitialSlotActivities";
    }
}
