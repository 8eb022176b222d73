/*
 * Holds eleven const string notification names for the event bus contracts. Changing a value
 * changes the name that every user of that constant sends or matches, so both sides of a
 * notification move together only when they share the constant.
 */
namespace BRITEVEX.SlotoCardsV2.Contracts
{
    internal static class EventBusContractsEvents
    {
        public const string GetCurrentClanInfoNotification = "GetCurrentClanInfo";
        public const string SendStatusMessageNotification = "SendStatusMessage";
        /// <summary>
        /// Shares the SendStatusMessage prefix; the two values must stay distinct to be told apart.
        /// </summary>
        public const string SendStatusMessageWithoutUnreadCounterNotification = "SendStatusMessageWithoutUnreadCounter";
        public const string OnCardReceivedNotification = "OnCardReceived";
        public const string SlotoCardsChoosePackageNotification = "SlotoCardsChoosePackage";
        public const string GetAbsentCardsForCurrentAlbumNotification = "GetAbsentCardsForCurrentAlbum";
        public const string GetAlbumStateAndConfigNotification = "GetAlbumStateAndConfig";
        public const string OpenShinyWandNotification = "OpenShinyWand";
        public const string GetUserStateNotification = "GetUserState";
        public const string UserStateUpdatedNotification = "UserStateUpdated";
        public const string GalleryOpenedNotification = "GalleryOpened";
    }
}
