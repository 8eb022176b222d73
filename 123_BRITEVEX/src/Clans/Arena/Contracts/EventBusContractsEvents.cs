/*
 * Holds constant notification names for the clans event bus, covering challenge state, clan info
 * queries, the clan wall and its unread counters, and the mascot. Each value is its member name
 * with the Notification suffix dropped. Because the class is internal, only its own assembly can
 * reference these names.
 */
namespace BRITEVEX.Clans.Arena.Contracts
{
    internal static class EventBusContractsEvents
    {
        public const string ClanChallengeStateInfoNotification = "ClanChallengeStateInfo";
        
        /// <summary>
        /// Query names for the clan list, the current clan's info and id, and SKU images.
        /// </summary>
        public const string GetClansListInfoNotification = "GetClansListInfo";
        public const string GetCurrentClanInfoNotification = "GetCurrentClanInfo";
        public const string GetCurrentClanIdNotification = "GetCurrentClanId";
        public const string GetClansSkuImagesNotification = "GetClansSkuImages";
        /// <summary>
        /// Clan wall names: opening the wall and requesting and updating its unread counters.
        /// </summary>
        public const string OpenClanWallNotification = "OpenClanWall";
        public const string ClanWallUnreadCounterTextUpdatedNotification = "ClanWallUnreadCounterTextUpdated";
        public const string GetClanWallUnreadCountNotification = "GetClanWallUnreadCount";
        public const string UserLeftClanNotification = "UserLeftClan";
        /// <summary>
        /// This string differs from GetClanWallUnreadCount above, so the two names are not
        /// interchangeable.
        /// </summary>
        public const string GetWallUnreadCounterNotification = "GetWallUnreadCounter";
        public const string WallUnreadCountersUpdatedNotification = "WallUnreadCountersUpdated";
        public const string ShowClanPreviewNotification = "ShowClanPreview";
        
        /// <summary>
        /// Mascot names, continued after IsClanLobbyOpened below.
        /// </summary>
        public const string GetMascotStatusNotification = "GetMascotStatus";
        public const string InitAndRunMascotNotification = "InitAndRunMascot";
        public const string UpdateMascotHolderNotification = "UpdateMascotHolder";
        public const string MascotProgressButtonClickedNotification = "MascotProgressButtonClicked";

        public const string IsClanLobbyOpenedNotification = "IsClanLobbyOpened";

        /// <summary>
        /// Further mascot names: items page, completion and the error popup.
        /// </summary>
        public const string OpenMascotItemsPageNotification = "OpenMascotItemsPage";
        public const string MascotCompletedNotification = "MascotCompleted";
        public const string ShowMascotErrorPopupNotification = "ShowMascotErrorPopup";
    }
}
