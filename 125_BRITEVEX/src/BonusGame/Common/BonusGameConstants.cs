/*
 * Shared string and number constants for bonus game clients: reward type names, state machine
 * event names, node ids, format patterns, and the list of bonus types that may be resumed.
 */
using System.Linq;

namespace BRITEVEX.BonusGame.Common
{
    /// <summary>
    /// Contains base constants for all bonus games client
    /// </summary>
    public class BonusGameConstants
    {
        public const string ValueModifierRewardType = "VALUE_MODIFIER";

        public const string CoinsMultiplierRewardType = "COINS_MULTIPLIER";

        public const string DefaultState = "default";

        public const string ShowState = "show";

        public const string TransitionState = "transition";

        public const string GameState = "game";

        public const string AnimState = "anim";

        public const string StaticState = "static";

        /// <summary>
        /// Has the same value as MfeBackgroundConstants.HideState.
        /// </summary>
        public const string HideState = "hide";

        public const string FlyState = "fly";

        public const string PlayStateId = "play";

        public const string DimState = "dim";

        public const string DisState = "dis";

        /// <summary>
        /// Posted by GenericBonusGameInputProcessor to every play item and extra widget it enables
        /// or disables.
        /// </summary>
        public const string UpState = "up";

        public const string DownState = "down";

        public const string WinState = "win";

        public const string IntroState = "intro";

        public const string LoseState = "lose";

        public const string DisableState = "disable";

        public const string OnState = "on";

        public const string OffState = "off";

        /// <summary>
        /// Formatted with an index; for example, string.Format(WinStatePattern, 2) gives "win2".
        /// The static and dim patterns work the same way with no separator.
        /// </summary>
        public const string WinStatePattern = "win{0}";

        /// <summary>
        /// Unlike the win pattern this one has an underscore, so index 3 gives "anim_3".
        /// </summary>
        public const string AnimStatePattern = "anim_{0}";

        public const string StaticStatePattern = "static{0}";

        public const string DimStatePattern = "dim{0}";

        /// <summary>
        /// Default child-name pattern GenericBonusGameInputProcessor uses to find playable items.
        /// </summary>
        public const string ItemPattern = "item_{0}";

        public const int DigitsForConversion = 3;

        /// <summary>
        /// Takes three values; for example, 10, 3 and 30 give "10 x 3 = 30".
        /// </summary>
        public const string TextFormulaPattern = "{0} x {1} = {2}";

        public const string TotalWinTxtId = "txt_totalWin";

        public const string FormulaTxtId = "formula_txt";

        public const string SoundButtonId = "btn_sound";

        public const string MoreInfoButtonId = "btn_moreInfo";

        public const string CloseButtonId = "btn_close";

        public const string HelpPageId = "helpPage";

        /// <summary>
        /// Contains all bonus game types that we can resume from reload
        /// </summary>
        public static readonly string[] RecoverableBonusTypes =
        {
            "ArcDeTriomphe_mfe",
            "Bastille_mfe",
            "EiffelTower_mfe",
            "NotreDame_mfe",
            "LaRouge_mfe",
            "Smashomania_mfe",
            "AmazeMeDice_mfe",
            "HeadsOrTails_mfe",
            "Smasholoco_mfe",
            "MirrorMeIfYouCan_mfe",
            "MedusaMagicMirror_mfe",
            "OuterSpaceDice_mfe",
            "GoingOut_mfe",
            "LasVegas_mfe",
            "Macau_mfe",
            "RoyalFlip_mfe",
            "FancyWheels_mfe",
            "Johannesburg_mfe",
            "Sydney_mfe",
            "London_mfe",
            "MonteCarlo_mfe",
            "PreciousGemstone_mfe"
        };
    }    
}
