/*
 * Event bus names linking this feature with slot, cheat, watermark, store, arena, pet book and tap
 * game topics, and notifications for loot boxes, rewards, watermark updates, store and pet book
 * setup, cheats and widget removal.
 */
namespace BRITEVEX.SlotoHeroes.Contracts
{
    internal static class EventBusContractsTopics
    {
        public const string SMMfeSlotTopic = "BRITEVEX.MfeSlot";
        /// <summary>
        /// The cheat topic alone uses its own short prefix instead of the shared dotted one used by
        /// the other topics here.
        /// </summary>
        public const string SMCheatTopic = "SM.Cheat";
        public const string SMIconWatermarksTopic = "BRITEVEX.IconWatermarks";
        public const string SMInGameStoreTopic = "BRITEVEX.InGameStore";
        public const string SMArenaTopic = "BRITEVEX.Arena";
        public const string SMPetBookTopic = "BRITEVEX.PetBook";
        public const string SMSlotoHeroesTopic = "BRITEVEX.SlotoHeroes";
        /// <summary>
        /// Holds the same string as the tap game feature's own topic constant, so both features
        /// address one topic.
        /// </summary>
        public const string SMSilverLionTopic = "BRITEVEX.SilverLion";
    }

    internal static class EventBusContractsEvents
    {
        public const string LootBoxCreatedNotification = "LootBoxCreated";
        public const string ApplySlotoHeroesRewardNotification = "ApplySlotoHeroesReward";
        public const string MfeSlotTryStartNotification = "MfeSlotTryStart";
        public const string LastFlyIconWatermarkLandedNotification = "LastFlyIconWatermarkLanded";
        public const string ConfirmWatermarkByGuidNotification = "ConfirmWatermarkByGuid";
        /// <summary>
        /// Matches the value in the mania feature's contracts, so both refer to the same arena
        /// notification.
        /// </summary>
        public const string FaceliftArenaInitializedNotification = "FaceliftArenaInitialized";
        public const string OpenPetBookNotification = "OpenPetBook";
        public const string UpdateIconWatermarksNotification = "UpdateIconWatermarks";
        public const string PrepareDynamicValuesIconWatermarksPositionsNotification = "PrepareDynamicValuesIconWatermarksPositions";
        public const string UpdateWatermarksFakeReelsProbabilityNotification = "UpdateWatermarksFakeReelsProbability";
        public const string InitializePetBookByConfigNotification = "InitializePetBookByConfig";
        public const string InitInGameStoreNotification = "InitInGameStore";
        public const string InGameStoreInitializedNotification = "InGameStoreInitialized";
        public const string ShowInGameStoreDirectlyNotification = "ShowInGameStoreDirectly";
        public const string OpenCheatPanelNotification = "OpenCheatPanel";
        /// <summary>
        /// Same value as the tap game feature's closed notification, so both name the same
        /// notification.
        /// </summary>
        public const string SilverLionTapGameClosedNotification = "SilverLionTapGameClosed";
        public const string RemoveSlotoHeroesWidgetNotification = "RemoveSlotoHeroesWidget";
    }
}
