/*
 * String identifiers for event bus notifications, in a class with no access modifier and therefore
 * internal to this assembly, like EventBusContractsTopics. Each value is the identifier itself, so
 * renaming a constant changes only this code, while editing a value changes the identifier that is
 * sent and matched. Values drop the Notification suffix, e.g. OpenRoomWithResultNotification holds
 * "OpenRoomWithResult".
 */
namespace BRITEVEX.SocialLift.Contracts
{
    // ReSharper disable once InconsistentNaming
    static class EventBusContractsEvents
    {
        public const string OpenRoomWithResultNotification = "OpenRoomWithResult";
        public const string StartSocialLiftNotification = "StartSocialLift";
        /// <summary>
        /// GetRoomState and SocialLiftRoomState form a pair with different wording, so match on the
        /// exact value rather than a guessed pattern.
        /// </summary>
        public const string GetRoomStateNotification = "GetRoomState";
        public const string SocialLiftRoomStateNotification = "SocialLiftRoomState";
        public const string CloseMachineNotification = "CloseMachine";
        public const string SocialBonusWasWonNotification = "SocialBonusWasWon";
        public const string SocialBonusStartNotification = "SocialBonusStart";
        public const string SocialBonusStepNotification = "SocialBonusStep";
        /// <summary>
        /// These names line up with ISocialLiftBigMegaWinService's BigMegaWinOccurredOverall event
        /// and SendUserGotBigMegaWin method.
        /// </summary>
        public const string BigMegaWinOccurredOverallNotification = "BigMegaWinOccurredOverall";
        public const string EmojiReceivedNotification = "EmojiReceived";
        public const string UserGotBigMegaWinNotification = "UserGotBigMegaWin";
        public const string UserReadyForSocialBonusNotification = "UserReadyForSocialBonus";
        public const string UserSelectedItemNotification = "UserSelectedItem";
        public const string SocialBonusGameCantBeStartedNotification = "SocialBonusGameCantBeStarted";
        public const string SocialRoomClosedNotification = "SocialRoomClosed";
        public const string SocialRoomOpenedNotification = "SocialRoomOpened";
        public const string SocialRoomRestartingNotification = "SocialRoomRestarting";
        public const string SocialLiftRoomJoinAcceptedNotification = "SocialLiftRoomJoinAccepted";
        public const string OnFireLevelChangedNotification = "OnFireLevelChanged";
        /// <summary>
        /// SocialRoomProgress and SocialRoomProgressRequest differ only by the Request suffix, so a
        /// typo picks the other notification.
        /// </summary>
        public const string SocialRoomProgressNotification = "SocialRoomProgress";
        public const string SocialRoomProgressRequestNotification = "SocialRoomProgressRequest";
        public const string SocialLiftClosedNotification = "SocialLiftClosed";
        public const string StartSwitchingGameNotification = "StartSwitchingGame";
        public const string SocialLiftStateRequestNotification = "SocialLiftStateRequest";
        /// <summary>
        /// The SlotSnake group covers board, question mark, pin, dice and free-spin notifications,
        /// and their values keep the SlotSnake prefix.
        /// </summary>
        public const string SlotSnakeBoardRewardedNotification = "SlotSnakeBoardRewarded";
        public const string SlotSnakeBoardStateOnJoinUpdatedNotification = "SlotSnakeBoardStateOnJoinUpdated";
        public const string SlotSnakeBoardStateUpdatedNotification = "SlotSnakeBoardStateUpdated";
        public const string SlotSnakeQmarkLevelUpdateImmediatelyNotification = "SlotSnakeQmarkLevelUpdateImmediately";
        /// <summary>
        /// SpecialSignal and SlotGameLaunched sit among the SlotSnake entries but carry no
        /// SlotSnake prefix.
        /// </summary>
        public const string SpecialSignalNotification = "SpecialSignal";
        public const string SlotSnakeQmarkLevelChangedNotification = "SlotSnakeQmarkLevelChanged";
        public const string SlotSnakePinPositionUpdatedNotification = "SlotSnakePinPositionUpdated";
        public const string SlotSnakeDicesUpdatedNotification = "SlotSnakeDicesUpdated";
        public const string SlotSnakeDicesTimeUpdatedNotification = "SlotSnakeDicesTimeUpdated";
        public const string SlotSnakeQmarkSavedNotification = "SlotSnakeQmarkSaved";
        public const string SlotGameLaunchedNotification = "SlotGameLaunched";
        public const string SlotSnakeFreeSpinStartedNotification = "SlotSnakeFreeSpinStarted";
    }
}
