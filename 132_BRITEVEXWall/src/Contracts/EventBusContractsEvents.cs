/*
 * Event bus notification names the wall uses for clan challenge state, status messages with or
 * without the unread counter, showing the clans tournaments arena, unread counter requests and
 * updates, leaving a clan, and mascot XP messages. Each string must match the one used on the
 * other side of the bus.
 */
namespace BRITEVEX.Wall.Contracts
{
    internal static class EventBusContractsEvents
    {
        public const string ClanChallengeStateInfoNotification = "ClanChallengeStateInfo";
        public const string SendStatusMessageNotification = "SendStatusMessage";
        public const string SendStatusMessageWithoutUnreadCounterNotification = "SendStatusMessageWithoutUnreadCounter";
        public const string ShowClansTournamentsArenaNotification = "ShowClansTournamentsArena";

        public const string GetWallUnreadCounterNotification = "GetWallUnreadCounter";
        public const string WallUnreadCountersUpdatedNotification = "WallUnreadCountersUpdated";

        public const string UserLeftClanNotification = "UserLeftClan";
        public const string ClansMascotXpMessageInfoNotification = "ClansMascotXpMessageInfo";
    }
}
