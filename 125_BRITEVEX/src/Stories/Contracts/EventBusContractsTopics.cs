/*
 * Names the event bus topics and events that the stories feature sends or listens on, covering cut
 * scenes, the mission panel, icon watermarks, machines, the bottom panel and free spins. The
 * classes are internal, and the stories missions contracts hold equal copies of several of these
 * values, such as the BRITEVEX.StoriesMissions topic and the ShowMissionPanel event. A change here
 * must be matched there.
 */
using EventBus;

namespace BRITEVEX.Stories.Contracts
{
    // ReSharper disable once InconsistentNaming
    internal static class EventBusContractsTopics
    {
        public const string SMStoriesSlotTopic = "BRITEVEX.StoriesSlot";

        public const string SMStoriesMissionsTopic = "BRITEVEX.StoriesMissions";

        public const string SMMachinesTopic = "BRITEVEX.Machines";

        public const string SMIconWatermarksTopic = "BRITEVEX.IconWatermarks";

        public const string SMStoriesTopic = "BRITEVEX.Stories";
    }

    // ReSharper disable once InconsistentNaming
    internal static class EventBusContractsEvents
    {
        public const string CutSceneInProgressNotification = "CutSceneInProgress";
        public const string MissionPanelHolderNotification = "MissionPanelHolder";
        public const string CutSceneFinishedNotification = "CutSceneFinished";
        public const string ShowMissionPanelNotification = "ShowMissionPanel";
        public const string MissionPanelFailNotification = "MissionPanelFail";
        public const string CloseMachineNotification = "CloseMachine";
        public const string StartFlyIconWatermarkNotification = "StartFlyIconWatermark";
        /// <summary>
        /// Only the stories missions contracts name the FirstFlyIconWatermarkLanded counterpart.
        /// </summary>
        public const string LastFlyIconWatermarkLandedNotification = "LastFlyIconWatermarkLanded";
        public const string ProgressUpdatedOnPanelNotification = "ProgressUpdatedOnPanel";
        public const string GetInitialSlotActivitiesNotification = "GetInitialSlotActivities";
        /// <summary>
        /// Lock and unlock are separate event names, with UnlockBottomPanel on the next line.
        /// </summary>
        public const string LockBottomPanelNotification = "LockBottomPanel";
        public const string UnlockBottomPanelNotification = "UnlockBottomPanel";
        public const string StoriesCutSceneLoadedNotification = "StoriesCutSceneLoaded";
        public const string StoriesCutSceneViewingNotification = "StoriesCutSceneViewing";
        public const string StoriesCutSceneSelectionNotification = "StoriesCutSceneSelection";

        // Free Spins
        public const string EndFreeSpinsNotification = "EndFreeSpins";
    }
}
