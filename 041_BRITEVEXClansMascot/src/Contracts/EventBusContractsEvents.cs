namespace BRITEVEX.ClansMascot.Contracts
{
    
    /// Events inside of a topic.
    
    
    internal static class EventBusContractsEvents
    {
        // To clans to request mascot info.
        public const string GetMascotStatusNotification = "GetMascotStatus";

        // To clans to request mascot views.
        public const string InitAndRunMascotNotification = "InitAndRunMascot";

        // From clans to update model.
        public const string UpdateMascotHolderNotification = "UpdateMascotHolder";

        // From mascot to clans
        public const string MascotProgressButtonClickedNotification = "MascotProgressButtonClicked";
        /// <summary>
        /// Carries ClansMascotXpMessageInfo for the XP received popup.
        /// </summary>
        public const string ClansMascotXpMessageInfoNotification = "ClansMascotXpMessageInfo";
        public const string IsClanLobbyOpenedNotification = "IsClanLobbyOpened";
        public const string OpenMascotItemsPageNotification = "OpenMascotItemsPage";
        /// <summary>
        /// Sent from mascot to clans when the mascot is completed.
        /// </summary>
        public const string MascotCompletedNotification = "MascotCompleted";

        // From Mascot to wall - for ItemReceivedRestoring
        public const string ShowMascotErrorPopupNotification = "ShowMascotErrorPopup";
    }
}
