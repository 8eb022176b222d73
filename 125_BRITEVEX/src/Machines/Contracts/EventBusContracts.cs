/*
 * Holds the string keys that this assembly's event-bus code uses, with notification names in one
 * static class and topic names in another. Both classes are internal, so only code in this
 * assembly can reference them, and as const fields their values are compiled into every caller. A
 * publisher and a subscriber meet only when both use the same topic string and the same
 * notification string. Changing a value here therefore changes what every user of that constant
 * sends or listens for, while renaming a constant changes nothing on the bus.
 */
namespace BRITEVEX.Machines.Contracts
{
    /// <summary>
    /// Notification names, grouped under comments that name the topic each group belongs to. Each
    /// value is its constant's name without the Notification suffix, so CloseMachineNotification is
    /// "CloseMachine". Keeping that pattern lets a string seen at run time be traced back to its
    /// constant.
    /// </summary>
    internal static class EventBusContractsEvents
    {
        //Topic.Arena
        public const string TopPanelBackClickedNotification = "TopPanelBackClicked";
        
        //Topic.SlotMachine
        public const string OpenRoomWithResultNotification = "OpenRoomWithResult";
        public const string CloseMachineNotification = "CloseMachine";
        public const string AwaitInitializeEngineNotification = "AwaitInitializeEngine";
        public const string StartByTriggerNotification = "StartByTrigger";
        public const string SkipTriggerNotification = "SkipTrigger";
        public const string DisposeEngineNotification = "DisposeEngine";
        public const string UserGotBigMegaWinNotification = "UserGotBigMegaWin";
        public const string BigMegaWinPopupShownNotification = "BigMegaWinPopupShown";
        public const string SpecialSignalNotification = "SpecialSignal";
        public const string UpdateProgressNotification = "UpdateProgress";
        public const string UnlockProgressNotification = "UnlockProgress";
        /// <summary>
        /// SubscribeProgressData and UnsubscribeProgressData differ only by the Un prefix; each is
        /// matched as a whole string, so a handler for one never receives the other.
        /// </summary>
        public const string SubscribeProgressDataNotification = "SubscribeProgressData";
        public const string UnsubscribeProgressDataNotification = "UnsubscribeProgressData";
        public const string UpdateAnimationsNotification = "UpdateAnimations";
        public const string GetAnimationsNotification = "GetAnimations";
        public const string GetMessagesNotification = "GetMessages";
        public const string GetEnginesNotification = "GetEngines";
        public const string GetGraphNotification = "GetGraph";
        public const string GetGraphDescendantNotification = "GetGraphDescendant";
        public const string WelcomeSoundFinishedNotification = "WelcomeSoundFinished";
        public const string MfeSlotCloseRequestNotification = "MfeSlotCloseRequest";
        public const string GetRoomStateNotification = "GetRoomState";

        //Topic.SocialLift
        public const string SocialLiftRoomStateNotification = "SocialLiftRoomState";
        /// <summary>
        /// SocialBonusStart, SocialBonusWasWon and SocialBonusFinish are three distinct strings, so
        /// code that reacts to a social bonus's start and its end subscribes to each one
        /// separately.
        /// </summary>
        public const string SocialBonusFinishNotification = "SocialBonusFinish";
        public const string SocialBonusWasWonNotification = "SocialBonusWasWon";
        public const string SocialBonusStartNotification = "SocialBonusStart";
        public const string BigMegaWinOccurredOverallNotification = "BigMegaWinOccurredOverall";
        public const string EmojiReceivedNotification = "EmojiReceived";
        public const string OnFireLevelChangedNotification = "OnFireLevelChanged";
        public const string SocialBonusGameCantBeStartedNotification = "SocialBonusGameCantBeStarted";
        public const string UserReadyForSocialBonusNotification = "UserReadyForSocialBonus";
        public const string MissionPanelHolderNotification = "MissionPanelHolder";
        public const string CutSceneFinishedNotification = "CutSceneFinished";
        //Topic.SocialLift.Minigame
        public const string SocialBonusStateNotification = "SocialBonusState";
        /// <summary>
        /// SocialBonusStateRequest differs from SocialBonusState only by the Request suffix, and
        /// whole-string matching keeps the two apart.
        /// </summary>
        public const string SocialBonusStepNotification = "SocialBonusStep";
        public const string SocialBonusStateRequestNotification = "SocialBonusStateRequest";

        //Topic.IconWatermarksTopic
        public const string UpdateIconWatermarksNotification = "UpdateIconWatermarks";
        /// <summary>
        /// The Sloto spelling is part of the value "UpdateSlotoStoriesIconWatermarks" and must be
        /// matched exactly as written.
        /// </summary>
        public const string UpdateSlotoStoriesIconWatermarksNotification = "UpdateSlotoStoriesIconWatermarks";
        public const string FirstFlyIconWatermarkLandedNotification = "FirstFlyIconWatermarkLanded";
        public const string LastFlyIconWatermarkLandedNotification = "LastFlyIconWatermarkLanded";
        public const string MachineTrackingEventStreamEventNotification = "MachineTrackingEventStreamEvent";
        public const string StartFlyIconWatermarkNotification = "StartFlyIconWatermark";
        
        //Internal Slot Notification
        public const string GetInitialSlotActivitiesNotification = "GetInitialSlotActivities";
        /// <summary>
        /// The names give the start-game request and the spin request each an about-to-be-sent, a
        /// response-received and a failed form. Which of these are sent, and in what order, is
        /// decided by their publishers and not by these constants.
        /// </summary>
        public const string StartGameRequestIsAboutToBeSentNotification = "StartGameRequestIsAboutToBeSent";
        public const string StartGameResponseReceivedNotification = "StartGameResponseReceived";
        public const string StartGameRequestFailedNotification = "StartGameRequestFailed";
        public const string SpinRequestIsAboutToBeSentNotification = "SpinRequestIsAboutToBeSent";
        public const string SpinResponseReceivedNotification = "SpinResponseReceived";
        public const string SpinRequestFailedNotification = "SpinRequestFailed";
        public const string SpinFailedNotification = "SpinFailed";
        /// <summary>
        /// LockBottomPanel and UnlockBottomPanel, like BeginFreeSpins and EndFreeSpins further
        /// down, are pairs whose halves are independent strings; nothing here ties one half to the
        /// other.
        /// </summary>
        public const string LockBottomPanelNotification = "LockBottomPanel";
        public const string UnlockBottomPanelNotification = "UnlockBottomPanel";
        public const string BeginFreeSpinsNotification = "BeginFreeSpins";
        public const string CutSceneInProgressNotification = "CutSceneInProgress";
        public const string EndFreeSpinsNotification = "EndFreeSpins";

        //Topic.SlotMania
        public const string SkuManiaMachinesNotification = "SkuManiaMachines";
        public const string SkuManiaSpinNotification = "SkuManiaSpin";
        public const string SkuManiaRewardUserNotification = "SkuManiaRewardUser";
        public const string SkuManiaConfigurationNotification = "SkuManiaConfiguration";
        /// <summary>
        /// SkuManiaConfigurationUpdate differs by one letter from SkuManiaConfigurationUpdated
        /// below; they are separate notifications, so use the exact one the subscriber listens for.
        /// </summary>
        public const string SkuManiaConfigurationUpdateNotification = "SkuManiaConfigurationUpdate";
        
        //Topic.SlotStories
        public const string HideIconWatermarksNotification = "HideIconWatermarks";
        /// <summary>
        /// Hide, StartIconWatermarksAnimation and Show are separate strings, as are
        /// SocialRoomProgress and its Request form.
        /// </summary>
        public const string StartIconWatermarksAnimationNotification = "StartIconWatermarksAnimation";
        public const string ShowIconWatermarksNotification = "ShowIconWatermarks";
        public const string UpdateIconWatermarksDetectorIconPositionsNotification = "UpdateIconWatermarksDetectorIconPositions";
        public const string SocialRoomProgressNotification = "SocialRoomProgress";
        public const string SocialRoomProgressRequestNotification = "SocialRoomProgressRequest";
        public const string PrepareDynamicValuesIconWatermarksPositionsNotification = "PrepareDynamicValuesIconWatermarksPositions";
        public const string UpdateWatermarksFakeReelsProbabilityNotification = "UpdateWatermarksFakeReelsProbability";
        public const string UpdateIconWatermarksDetectorReelLinePositionsNotification = "UpdateIconWatermarksDetectorReelLinePositions";
        /// <summary>
        /// No payload type is attached to any notification here, so the shape of the data sent with
        /// each name is fixed only by the code that publishes and handles it.
        /// </summary>
        public const string ConfirmWatermarkByGuidNotification = "ConfirmWatermarkByGuid";
        public const string WatermarksConfigurationUpdateFailedNotification = "WatermarksConfigurationUpdateFailed";
        public const string WatermarksResourceDownloadFailedNotification = "WatermarksResourceDownloadFailed";
        public const string InvalidConfigurationNotification = "InvalidConfiguration";
        
        //Topic.Vibration
        public const string VibrateNotification = "Vibrate";

        //Topic.SlotSnakes
        public const string SlotSnakeDicesUpdatedNotification = "SlotSnakeDicesUpdated";
        
        //Topic.SkuStockRedemption
        public const string SkuManiaWelcomePopupClosedNotification = "SkuManiaWelcomePopupClosed";
        /// <summary>
        /// The welcome popup has separate Opened and Closed strings, and each needs its own
        /// handler.
        /// </summary>
        public const string SkuManiaWelcomePopupOpenedNotification = "SkuManiaWelcomePopupOpened";
        public const string SkuManiaWatermarksAnimationFinishedNotification = "SkuManiaWatermarksAnimationFinished";
        public const string SkuManiaUpdateIconProbabilityNotification = "SkuManiaUpdateIconProbability";
        public const string SkuManiaConfigurationUpdatedNotification = "SkuManiaConfigurationUpdated";

        /// <summary>
        /// These four follow the Sku-stock-redemption group without a header of their own, so the
        /// topic they go out on is whatever their callers pass.
        /// </summary>
        public const string PrecogErrorNotification = "PrecogError";
        public const string GetAvailableTotalBetsNotification = "GetAvailableTotalBets";
        public const string RewardFreeSpinNotification = "RewardFreeSpin";
        public const string SetMaasRouteNotification = "SetMaasRoute";
    }

    /// <summary>
    /// Topic names. Most values carry the BRITEVEX. prefix, but InternalSlot, SM.EventStreamBridge
    /// and Vibration do not, so code that builds or filters topics by that prefix has to list those
    /// three separately.
    /// </summary>
    internal static class EventBusContractsTopics
    {
        public const string SMArenaTopic = "BRITEVEX.Arena";
        public const string SMSocialLiftTopic = "BRITEVEX.SocialLift";
        public const string SMMachinesTopic = "BRITEVEX.Machines";
        public const string SMArtEngineTopic = "BRITEVEX.ArtEngine";
        public const string SMSlotSnakesTopic = "BRITEVEX.SlotSnakes";
        public const string SMChipsProgressBarTopic = "BRITEVEX.ChipsProgressBar";
        public const string SMChipsTopic = "BRITEVEX.Chips";
        /// <summary>
        /// InternalSlot is the topic for the notifications listed under the Internal Slot
        /// Notification header above.
        /// </summary>
        public const string InternalSlotTopic = "InternalSlot";

        public const string SMMfeSlotTopic = "BRITEVEX.MfeSlot";
        public const string SMSocialBonusTopic = "BRITEVEX.SocialBonus";
        public const string SMStoriesSlotTopic = "BRITEVEX.StoriesSlot";
        public const string SMIconWatermarksTopic = "BRITEVEX.IconWatermarks";
        public const string SMEventStreamBridgeTopic = "SM.EventStreamBridge";
        public const string SMSkuManiaTopic = "BRITEVEX.SkuMania";
        public const string VibrationTopic = "Vibration";
        /// <summary>
        /// This value is SMMachinesTopic's value with ".SkuMania" appended, but the two are
        /// separate string constants and nothing in this file relates them.
        /// </summary>
        public const string SMMachinesSkuManiaTopic = "BRITEVEX.Machines.SkuMania";
    }
}
