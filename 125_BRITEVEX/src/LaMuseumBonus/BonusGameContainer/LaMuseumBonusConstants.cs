/*
 * Gathers the object ids, state name patterns, numbers and resource paths that the La Museum bonus
 * uses to find its scene objects. String ids name objects inside the four scene files. The
 * patterns are format templates filled with a set or item index. The integer set ids index the
 * four-slot reward and progress arrays that the data builder fills. BonusResourceIdMapping ties
 * each logical id to an ObjectPath, which pairs a scene file with an object name inside it, so a
 * lookup by id lands in the right file.
 */
using System.Collections.Generic;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;

namespace BRITEVEX.LaMuseumBonus.BonusGameContainer
{
    public class LaMuseumBonusConstants
    {
        public const string AssetTag = "la_museum_bonus";

        /// <summary>
        /// Id of the root control node under which the input processor searches for the item_{0}
        /// widgets.
        /// </summary>
        public const string BonusMainElement = "main";

        public const string StartPopup = "start_popup";

        public const string StartButtonId = "btn_start";

        public const string EndPopup = "end_popup";

        public const string BackToGameButtonId = "btn_backToGame";

        /// <summary>
        /// In the mapping this key resolves to the object added_multiplier_JP in the end scene, not
        /// to an object of its own name.
        /// </summary>
        public const string EndPopupAdditionalJackpot = "end_popup_additional_JP";

        public const string JackpotEndPopup = "jackpot_popup";

        public const string JackpotBackToGameButtonId = "btn_backToGame_JP";

        /// <summary>
        /// This is a key only: the mapping resolves it to the object txt_totalWin in the jackpot
        /// scene, which keeps it apart from the txt_totalWin key of the end scene.
        /// </summary>
        public const string JackpotTotalWinTxtId = "jackpot_txt_totalWin";

        /// <summary>
        /// Unlike EndPopupAdditionalJackpot, this key resolves to the object of the same name, but
        /// in the jackpot scene.
        /// </summary>
        public const string JackpotAdditionalAmountTxtId = "added_multiplier_JP";

        public const string Title = "txt_touch_anywhere";

        public const string SoundBgId = "sound_bg";

        public const string TitleAverageBet = "average_bet";

        public const string TextAverageBet = "txt_bet";

        public const string TextJackpotId = "txt_multiplier_0";

        public const string LogoJackpotId = "logo_jackpot";

        public const string WinAllState = "win_all";

        /// <summary>
        /// The patterns below take a set or item index through a {0} placeholder; for example,
        /// SetWinStatePattern with set 2 gives set_win_2.
        /// </summary>
        public const string SetStatePattern = "set_{0}";

        public const string SetDimStatePattern = "set_dim_{0}";

        public const string SetWinStatePattern = "set_win_{0}";

        public const string DimStatePattern = "dim_{0}";

        public const string SetTxtPattern = "set_txt_{0}";

        public const string TxtPattern = "txt_{0}";

        /// <summary>
        /// The data builder looks for this reward type in each set's combination to read that set's
        /// multiplier.
        /// </summary>
        public const string CoinsMultiplierReward = "COINS_MULTIPLIER";

        public const string GoodsReward = "GOODS";

        /// <summary>
        /// Number of sets; the ids 0 to 3 below index the four-entry reward and progress arrays.
        /// </summary>
        public const int SetAmount = 4;

        /// <summary>
        /// The data builder pays this set's reward as it stands, while it scales the other sets'
        /// multipliers by the average bet.
        /// </summary>
        public const int JackpotSetId = 0;

        public const int RedSetId = 1;

        public const int BlueSetId = 2;

        public const int GreenSetId = 3;

        public const int DelayBeforeWinAnimation = 300;

        public const int DelayBeforeWinPopup = 1000;

        public const int StartVoiceOversAmount = 8;

        public const int InGameVoiceOversAmount = 10;

        public const int DelayBeforeVo = 100;

        public const string StartVoiceOvers = "sound_randomSet_0";

        public const string InGameVoiceOvers = "sound_randomSet_1";

        public const string VoiceOversTimerPattern = "timer_{0}";

        /// <summary>
        /// This is a prefix only with no placeholder, unlike VoiceOversTimerPattern above.
        /// </summary>
        public const string VoiceOversTimerStatePattern = "timer_";

        /// <summary>
        /// These four paths name the scene files; BonusResourcePaths and every ObjectPath in the
        /// mapping repeat them.
        /// </summary>
        public const string BonusResourcePath = "MatchThreePrizes/LaMuseumBonus/game/scene@.object";

        public const string StartPopupResourcePath = "MatchThreePrizes/LaMuseumBonus/game/scene_start@.object";

        public const string EndPopupResourcePath = "MatchThreePrizes/LaMuseumBonus/game/scene_end@.object";

        public const string JackpotPopupResourcePath = "MatchThreePrizes/LaMuseumBonus/game/scene_jackpot@.object";

        public static int BonusGameId = 3;

        /// <summary>
        /// Holds the same four paths as the constants above, in the order main scene, start, end,
        /// jackpot, in an array of fixed length four.
        /// </summary>
        public static string[] BonusResourcePaths = new string[4]
        {
            "MatchThreePrizes/LaMuseumBonus/game/scene@.object",
            "MatchThreePrizes/LaMuseumBonus/game/scene_start@.object",
            "MatchThreePrizes/LaMuseumBonus/game/scene_end@.object",
            "MatchThreePrizes/LaMuseumBonus/game/scene_jackpot@.object"
        };

        /// <summary>
        /// Maps a logical id to an ObjectPath of scene file and object name. Most keys equal their
        /// object name, but end_popup_additional_JP and jackpot_txt_totalWin do not. Range keys
        /// such as item_[0..17] are passed to ObjectPath as written.
        /// </summary>
        public static Dictionary<string, ObjectPath> BonusResourceIdMapping = new Dictionary<string, ObjectPath>
        {
            {
                "start_popup",
                new ObjectPath("MatchThreePrizes/LaMuseumBonus/game/scene_start@.object", "start_popup")
            },
            {
                "btn_start",
                new ObjectPath("MatchThreePrizes/LaMuseumBonus/game/scene_start@.object", "btn_start")
            },
            {
                "end_popup",
                new ObjectPath("MatchThreePrizes/LaMuseumBonus/game/scene_end@.object", "end_popup")
            },
            {
                "btn_backToGame",
                new ObjectPath("MatchThreePrizes/LaMuseumBonus/game/scene_end@.object", "btn_backToGame")
            },
            {
                "txt_totalWin",
                new ObjectPath("MatchThreePrizes/LaMuseumBonus/game/scene_end@.object", "txt_totalWin")
            },
            {
                "formula_txt",
                new ObjectPath("MatchThreePrizes/LaMuseumBonus/game/scene_end@.object", "formula_txt")
            },
            {
                "end_popup_additional_JP",
                new ObjectPath("MatchThreePrizes/LaMuseumBonus/game/scene_end@.object", "added_multiplier_JP")
            },
            {
                "jackpot_popup",
                new ObjectPath("MatchThreePrizes/LaMuseumBonus/game/scene_jackpot@.object", "jackpot_popup")
            },
            {
                "btn_backToGame_JP",
                new ObjectPath("MatchThreePrizes/LaMuseumBonus/game/scene_jackpot@.object", "btn_backToGame_JP")
            },
            {
                "jackpot_txt_totalWin",
                new ObjectPath("MatchThreePrizes/LaMuseumBonus/game/scene_jackpot@.object", "txt_totalWin")
            },
            {
                "added_multiplier_JP",
                new ObjectPath("MatchThreePrizes/LaMuseumBonus/game/scene_jackpot@.object", "added_multiplier_JP")
            },
            {
                "sound_bg",
                new ObjectPath("MatchThreePrizes/LaMuseumBonus/game/scene@.object", "sound_bg")
            },
            {
                "sound_randomSet_0",
                new ObjectPath("MatchThreePrizes/LaMuseumBonus/game/scene@.object", "sound_randomSet_0")
            },
            {
                "sound_randomSet_1",
                new ObjectPath("MatchThreePrizes/LaMuseumBonus/game/scene@.object", "sound_randomSet_1")
            },
            {
                "main",
                new ObjectPath("MatchThreePrizes/LaMuseumBonus/game/scene@.object", "main")
            },
            {
                "txt_touch_anywhere",
                new ObjectPath("MatchThreePrizes/LaMuseumBonus/game/scene@.object", "txt_touch_anywhere")
            },
            {
                "average_bet",
                new ObjectPath("MatchThreePrizes/LaMuseumBonus/game/scene@.object", "average_bet")
            },
            {
                "txt_bet",
                new ObjectPath("MatchThreePrizes/LaMuseumBonus/game/scene@.object", "txt_bet")
            },
            {
                "txt_multiplier_0",
                new ObjectPath("MatchThreePrizes/LaMuseumBonus/game/scene@.object", "txt_multiplier_0")
            },
            {
                "logo_jackpot",
                new ObjectPath("MatchThreePrizes/LaMuseumBonus/game/scene@.object", "logo_jackpot")
            },
            {
                "txt_[1..3]",
                new ObjectPath("MatchThreePrizes/LaMuseumBonus/game/scene@.object", "txt_[1..3]")
            },
            {
                "set_txt_[1..3]",
                new ObjectPath("MatchThreePrizes/LaMuseumBonus/game/scene@.object", "set_txt_[1..3]")
            },
            {
                "item_[0..17]",
                new ObjectPath("MatchThreePrizes/LaMuseumBonus/game/scene@.object", "item_[0..17]")
            }
        };
    }
}
