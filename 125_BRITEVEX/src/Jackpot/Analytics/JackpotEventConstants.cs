/*
 * String analytics codes for jackpot popups, views and actions. Values repeat across groups:
 * MinigamePopupId, ErrorPopupId and MinigameSpinAction are all "0", and CollectedAction and
 * CompensationPopupId are both "1". A code only has meaning together with its group.
 */
namespace BRITEVEX.Jackpot.Analytics {
    public static class JackpotEventConstants {
        public const string TurnNotificationOffAction = "11";
        public const string TurnNotificationOnAction = "12";
        public const string TopPanelHideAction = "8";
        public const string TopPanelShowAction = "9";
        public const string TopPanelInfoAction = "10";
        public const string EligibilityPopupId = "3";
        /// <summary>
        /// The only int member here: an offset kept as a number rather than a string code.
        /// </summary>
        public const int EligibilitySelectedIndexOffset = 4;
        public const string SettingsPopupId = "5";
        public const string CollectedAction = "1";
        public const string CollectedWithShareAction = "2";
        public const string JackpotWinShareAction = "3";
        public const string MinigamePopupId = "0";
        public const string CompensationPopupId = "1";
        public const string JackpotWinPopupId = "2";
        public const string MinigameSpinAction = "0";
        public const string ErrorPopupId = "0";
        public const string TopPanelViewId = "4";
    }
}
