/*
 * Tag strings that name groups of saga assets. The caching service receives a tag to choose which
 * assets to fetch on an event. SagaAssetsCachingService uses Island and InfoPopup.
 */
namespace BRITEVEX.Saga.Assets
{
    public class SagaAssetTags
    {
        /// <summary>
        /// Every value starts with "saga_", but the suffixes are not uniform: MissionCompletedPopup
        /// has no "_popup". Match the values exactly.
        /// </summary>
        public const string All = "saga_all";
        public const string World = "saga_world";
        public const string Island = "saga_island";
        public const string Widget = "saga_widget";
        public const string Panel = "saga_panel";
        public const string RewardPopup = "saga_reward_popup";
        public const string StreakRewardPopup = "saga_streak_reward_popup";
        public const string StreakInfoPopup = "saga_streak_info_popup";
        public const string MissionCompletedPopup = "saga_mission_completed";
        public const string IslandCompletePopup = "saga_island_complete_popup";
        public const string IslandOnlyTutorial = "saga_island_only_tutorial";
        public const string IslandCollectJackpotPopup = "saga_collect_jackpot_popup";
        public const string InfoPopup = "saga_info_popup";
        public const string Tutorial = "saga_tutorial";
    }
}
