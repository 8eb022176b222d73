/*
 * Groups the event name string constants for the event bus contracts, visible only inside this
 * assembly. The values are plain strings, so changing one without changing every place that sends
 * or listens for the same string would break the match between them.
 */
namespace BRITEVEX.ClansTournaments.Contracts
{
    internal static class EventBusContractsEvents
    {
        public const string ShowClansTournamentsArenaNotification = "ShowClansTournamentsArena";
        public const string GetClansListInfoNotification = "GetClansListInfo";
        public const string GetCurrentClanIdNotification = "GetCurrentClanId";
        public const string GetClansSkuImagesNotification = "GetClansSkuImages";

        public const string OpenClanWallNotification = "OpenClanWall";

        public const string GetClanWallUnreadCountNotification = "GetClanWallUnreadCount";
        public const string ClanWallUnreadCounterTextUpdatedNotification = "ClanWallUnreadCounterTextUpdated";

        public const string GetCurrentClanInfoNotification = "GetCurrentClanInfo";

        public const string UserLeftClanNotification = "UserLeftClan";

        public const string ShowClanPreviewNotification = "ShowClanPreview";
    }
}
