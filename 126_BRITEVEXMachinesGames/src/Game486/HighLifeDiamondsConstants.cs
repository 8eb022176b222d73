namespace BRITEVEX.Machines.Games.Game486
{
    /// <summary>
    /// Constants for HighLifeDiamonds slot game.
    /// </summary>
    public static class HighLifeDiamondsConstants
    {
        /// <summary>
        /// Resource ID of merits resource
        /// </summary>
        public const int MeritsResourceId = 486;

        /// <summary>
        /// Event id to display mystery popup.
        /// </summary>
        public const string ShowMysteryDialogEventId = "ShowMysteryDialogEvent";
        /// <summary>
        /// Id for getting min mystery win from resources.
        /// </summary>
        public const string MinCoinsAmountId = "MIN_COINS_AMOUNT";
        /// <summary>
        /// Id for getting max mystery win from resources.
        /// </summary>
        public const string MaxCoinsAmountId = "MAX_COINS_AMOUNT";
        /// <summary>
        /// Text id for min mystery win.
        /// </summary>
        public const string MinWinText = "txt_min";
        /// <summary>
        /// Text id for max mystery win.
        /// </summary>
        public const string MaxWinText = "txt_max";
        /// <summary>
        /// Free spins counter state name - play0
        /// </summary>
        public const string PlayState = "play0";

        /// <summary>
        /// Regular bonus popup text pattern - "ALL WINS ARE X{0}"
        /// </summary>
        public const string RegularPopupTxtPattern = "ALL WINS ARE X{0}";

        /// <summary>
        /// Start free spins without free spins bonus popup path
        /// </summary>
        public const string StartFreeSpinsWithoutBonusPopupPath =
            "slot/popups/freespinsStart/start_less_16.object";

        /// <summary>
        /// Start Super freespins popup path.
        /// </summary>
        public const string StartSuperFreeSpinsPopupPath = "slot/popups/freespinsStart/start_super.object";

        /// <summary>
        /// Start freespins popup path.
        /// </summary>
        public const string StartFreeSpinsPopupPath = "slot/popups/freespinsStart/start.object";

        /// <summary>
        /// Super freespins end popup.
        /// </summary>
        public const string SuperFreeSpinsWinPopupPath = "slot/popups/freespinsWin/win_super.object";

        /// <summary>
        /// Mystery payments popup.
        /// </summary>
        public const string MysteryWinPopupPath = "slot/popups/freespinsWin/win_mystery.object";

        /// <summary>
        /// Regular freespins end popup.
        /// </summary>
        public const string FreeSpinsWinPopupPath = "slot/popups/freespinsWin/win.object";

        /// <summary>
        /// Regular freespins retrigger popup.
        /// </summary>
        public const string FreeSpinsRetriggerPopupPath = "slot/popups/freespinsRetrigger/retrigger.object";

        /// <summary>
        /// Super freespins retrigger popup.
        /// </summary>
        public const string FreeSpinsSuperRetriggerPopupPath = "slot/popups/freespinsRetrigger/retrigger_super.object";
    }
}
