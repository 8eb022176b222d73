/*
 * Message type strings in upper snake case, kept as constants so sending and matching use one
 * spelling. Values don't always mirror the constant names: UpdateUserProfile holds
 * "USER_PROFILE_CHANGED", BigMegaWinOccurred holds "BIG_WIN_MEGA_WIN_OCCURRED" and EmojiHasSent
 * holds "EMOJI_HAS_SENT", so search by value when tracing a message.
 */
namespace BRITEVEX.SocialLift.Model
{
    public static class SocialLiftIxtalorMessageType
    {
        public const string LeaveRoom = "LEAVE_ROOM";
        public const string UserJoinAccepted = "USER_JOIN_ACCEPTED";
        public const string ChangePosition = "CHANGE_POSITION";
        public const string PositionHasChanged = "POSITION_HAS_CHANGED";
        public const string PositionIsOccupied = "POSITION_IS_OCCUPIED";
        public const string UserLeftRoom = "USER_LEFT_ROOM";
        public const string UpdateUserProfile = "USER_PROFILE_CHANGED";
        /// <summary>
        /// UserProfile and UpdateUserProfile are different values; using one for the other matches
        /// a different message.
        /// </summary>
        public const string UserProfile = "USER_PROFILE";
        public const string MachineStateHasChanged = "MACHINE_STATE_HAS_CHANGED";
        public const string UserTriggeredSocialBonus = "USER_TRIGGERED_SOCIAL_BONUS";
        public const string UserPlaySocialBonus = "USER_PLAY_SOCIAL_BONUS";
        public const string UserReadyForSocialBonus = "USER_READY_FOR_SOCIAL_BONUS";
        public const string SocialBonusCantBeStarted = "SOCIAL_BONUS_CANT_BE_STARTED";
        public const string UserIsActive = "USER_IS_ACTIVE";
        public const string UserInactive = "USER_INACTIVE";
        public const string BigMegaWinOccurred = "BIG_WIN_MEGA_WIN_OCCURRED";
        public const string EmojiHasSent = "EMOJI_HAS_SENT";
        public const string OnFireLevelChanged = "ON_FIRE_LEVEL_CHANGED";
        /// <summary>
        /// The value carries a ROOM_ prefix that the name BoardOnJoin leaves out.
        /// </summary>
        public const string BoardOnJoin = "ROOM_BOARD_ON_JOIN";
        public const string BoardReinitialized = "BOARD_REINITIALIZED";
        public const string QuestionMarkRewarded = "QUESTION_MARK_REWARDED";
        public const string PinMoved = "PIN_MOVED";
        public const string RoomProgressChanged = "ROOM_PROGRESS_CHANGED";
        public const string UserSelectedItem = "USER_SELECTED_ITEM";
        /// <summary>
        /// DicesRollingTimer and DicesRolling differ only by the _TIMER suffix in their values.
        /// </summary>
        public const string DicesRollingTimer = "DICES_ROLLING_TIMER";
        public const string QMarkLevelChanged = "QMARK_LEVEL_CHANGED";
        public const string DicesRolling = "DICES_ROLLING";
        public const string FreeSpinStarted = "FREE_SPIN_STARTED";
    }
}
