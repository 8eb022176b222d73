/*
 * Notification names the social bonus module uses on its event bus, covering bonus steps, finish,
 * failed start, room open and close, room state, bonus state and win, join acceptance and state
 * requests.
 */
namespace BRITEVEX.SocialBonus.Contracts
{
    internal static class EventBusContractsEvents
    {
        /// <summary>
        /// All ten values equal their constant names with the Notification suffix removed.
        /// </summary>
        public const string SocialBonusStepNotification = "SocialBonusStep";

        public const string SocialBonusFinishNotification = "SocialBonusFinish";

        public const string SocialBonusStartFailedNotification = "SocialBonusStartFailed";

        public const string SocialRoomClosedNotification = "SocialRoomClosed";

        public const string SocialRoomOpenedNotification = "SocialRoomOpened";

        public const string SocialLiftRoomStateNotification = "SocialLiftRoomState";

        public const string SocialBonusStateNotification = "SocialBonusState";

        public const string SocialBonusWasWonNotification = "SocialBonusWasWon";

        public const string SocialLiftRoomJoinAcceptedNotification = "SocialLiftRoomJoinAccepted";

        public const string SocialBonusStateRequestNotification = "SocialBonusStateRequest";
    }
}
