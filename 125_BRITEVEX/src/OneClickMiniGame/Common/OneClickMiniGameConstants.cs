/*
 * String ids shared by one-click mini-game code: scene container and root ids, name patterns for
 * items and win amount texts, animation state names and sound ids.
 */
namespace OneClickMiniGame.Common
{
    public class OneClickMiniGameConstants
    {
        public const string GameSceneContainerId = "game";
        
        public const string RootId = "root";
        
        /// <summary>
        /// Formatted with an index; for example, 2 gives item_2.
        /// </summary>
        public const string ItemIdPattern = "item_{0}";
        
        public const string WinStateName = "win";
        
        public const string ShowStateName = "show";
        
        public const string HideStateName = "hide";
        
        public const string DimStateName = "dim";
        
        public const string MysterySoundId = "sound_mystery";
        
        public const string SimpleSoundId = "sound_choice";

        public const string WinAmountTxtPattern = "win_amount_txt_{0}";
    }
}
