/*
 * Holds the constant ids, resource paths and lookup tables for the Rapid Chili pick bonus. The
 * scene file paths are collected in BonusResourcePaths, and BonusResourceIdMapping ties each
 * element id to the scene file that holds it, so an id resolves to an ObjectPath. For each reward
 * index from 0 to 4, MapRewardIndexToEndPopupData groups the ids of the end popup, its back button
 * and its total win text. SmokinRapidConstants derives from this class and hides several members
 * with its own values, so the class a caller names decides which values it gets.
 */
using System.Collections.Generic;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;

namespace BRITEVEX.MatchThreeRapidChili.BonusGameContainer
{
    public class RapidChiliConstants
    {
        public const int BonusGameId = 0;
        public const int MaxAvailableItems = 20;

        /// <summary>
        /// SmokinRapidBonusConfiguration returns a different literal for its own AssetTag.
        /// </summary>
        public const string AssetTag = "rapid_chili_bonus";

        //README: Bonus Settings

        public const string BonusGameHolderId = "personal_jackpots_bonus_holder";
        public const int DelayBeforeWinPopup = 2000;

        //README: Resource IDs
        public const string ZeroEndPopup = "rc_0";
        /// <summary>
        /// Each end popup id carries the reward index as its suffix: index 2 uses rc_2, which
        /// MapRewardIndexToEndPopupData pairs with btn_backToGameRc_2 and txt_totalWinRc_2.
        /// </summary>
        public const string OneEndPopup = "rc_1";
        public const string TwoEndPopup = "rc_2";
        public const string ThreeEndPopup = "rc_3";
        public const string FourEndPopup = "rc_4";

        /// <summary>
        /// Each back button is mapped to the end popup scene with the same index, as
        /// BonusResourceIdMapping records.
        /// </summary>
        public const string ZeroBackToGameButtonId = "btn_backToGameRc_0";
        public const string OneBackToGameButtonId = "btn_backToGameRc_1";
        public const string TwoBackToGameButtonId = "btn_backToGameRc_2";
        public const string ThreeBackToGameButtonId = "btn_backToGameRc_3";
        public const string FourBackToGameButtonId = "btn_backToGameRc_4";

        public const string ZeroTotalWinTxtId = "txt_totalWinRc_0";
        public const string OneTotalWinTxtId = "txt_totalWinRc_1";
        public const string TwoTotalWinTxtId = "txt_totalWinRc_2";
        public const string ThreeTotalWinTxtId = "txt_totalWinRc_3";
        public const string FourTotalWinTxtId = "txt_totalWinRc_4";

        //README: Resource Paths
        public const string MiniGameResourcePath = "MatchThreePrizes/RapidChiliBonus/game/scene@.object";
        /// <summary>
        /// Each end popup has its own scene file, and its path differs from MiniGameResourcePath
        /// only by the rc index placed before the trailing part.
        /// </summary>
        public const string ZeroEndPopupResourcePath = "MatchThreePrizes/RapidChiliBonus/game/scene_rc_0_@.object";
        public const string OneEndPopupResourcePath = "MatchThreePrizes/RapidChiliBonus/game/scene_rc_1_@.object";
        public const string TwoEndPopupResourcePath = "MatchThreePrizes/RapidChiliBonus/game/scene_rc_2_@.object";
        public const string ThreeEndPopupResourcePath = "MatchThreePrizes/RapidChiliBonus/game/scene_rc_3_@.object";
        public const string FourEndPopupResourcePath = "MatchThreePrizes/RapidChiliBonus/game/scene_rc_4_@.object";


        //README: States
        public const string InitState = "init";
        public const string GamePlayState = "game_play";
        /// <summary>
        /// This is both the mapping key and the node name of the main game element, and it resolves
        /// inside MiniGameResourcePath.
        /// </summary>
        public const string BonusMainElement = "game";

        /// <summary>
        /// These per-item state names are built with string.Format: for an argument of 7,
        /// PickStatePattern gives pick_rc_7 and DimmedPickStatePattern gives dimm_pick_rc_7.
        /// </summary>
        public const string PickStatePattern = "pick_rc_{0}";
        public const string PickStaticStatePattern = "pick_static_rc_{0}";
        public const string WinStatePattern = "win_rc_{0}";
        public const string DimmedStatePattern = "dimm_rc_{0}";
        public const string DimmedPickStatePattern = "dimm_pick_rc_{0}";

        //README: Sounds
        public const string BgSoundElement = "bonus_bg_sound";
        /// <summary>
        /// All sound elements are looked up in the main game scene, not in the end popup scenes.
        /// </summary>
        public const string IntroSoundElement = "intro_sound";
        public const string WinSoundElement = "win_sound";
        public const string ClickSoundElement = "click_sound";

        //README: Resource ID Mapping

        public static string[] BonusResourcePaths = new[]
            {MiniGameResourcePath, ZeroEndPopupResourcePath, OneEndPopupResourcePath, TwoEndPopupResourcePath, ThreeEndPopupResourcePath, FourEndPopupResourcePath};

        /// <summary>
        /// The keys are the ids above, and each value pairs a scene path with the node name to find
        /// in it, using the same id for both parts. For example, ZeroTotalWinTxtId maps to
        /// txt_totalWinRc_0 inside ZeroEndPopupResourcePath. The item entry is a single literal key
        /// taken as written, not a set of keys for each item.
        /// </summary>
        public static Dictionary<string, ObjectPath> BonusResourceIdMapping = new Dictionary<string, ObjectPath>
        {
            // Game
            {BonusMainElement, new ObjectPath(MiniGameResourcePath, BonusMainElement)},

            {ZeroEndPopup, new ObjectPath(ZeroEndPopupResourcePath, ZeroEndPopup)},
            {ZeroBackToGameButtonId, new ObjectPath(ZeroEndPopupResourcePath, ZeroBackToGameButtonId)},
            {ZeroTotalWinTxtId, new ObjectPath(ZeroEndPopupResourcePath, ZeroTotalWinTxtId)},

            {OneEndPopup, new ObjectPath(OneEndPopupResourcePath, OneEndPopup)},
            {OneBackToGameButtonId, new ObjectPath(OneEndPopupResourcePath, OneBackToGameButtonId)},
            {OneTotalWinTxtId, new ObjectPath(OneEndPopupResourcePath, OneTotalWinTxtId)},

            {TwoEndPopup, new ObjectPath(TwoEndPopupResourcePath, TwoEndPopup)},
            {TwoBackToGameButtonId, new ObjectPath(TwoEndPopupResourcePath, TwoBackToGameButtonId)},
            {TwoTotalWinTxtId, new ObjectPath(TwoEndPopupResourcePath, TwoTotalWinTxtId)},

            {ThreeEndPopup, new ObjectPath(ThreeEndPopupResourcePath, ThreeEndPopup)},
            {ThreeBackToGameButtonId, new ObjectPath(ThreeEndPopupResourcePath, ThreeBackToGameButtonId)},
            {ThreeTotalWinTxtId, new ObjectPath(ThreeEndPopupResourcePath, ThreeTotalWinTxtId)},

            {FourEndPopup, new ObjectPath(FourEndPopupResourcePath, FourEndPopup)},
            {FourBackToGameButtonId, new ObjectPath(FourEndPopupResourcePath, FourBackToGameButtonId)},
            {FourTotalWinTxtId, new ObjectPath(FourEndPopupResourcePath, FourTotalWinTxtId)},

            //README: Bonus game indexes
            {"item_[0..20]", new ObjectPath(MiniGameResourcePath, "item_[0..20]")},

            //README: Sound Ids
            {BgSoundElement, new ObjectPath(MiniGameResourcePath, BgSoundElement)},
            {IntroSoundElement, new ObjectPath(MiniGameResourcePath, IntroSoundElement)},
            {WinSoundElement, new ObjectPath(MiniGameResourcePath, WinSoundElement)},
            {ClickSoundElement, new ObjectPath(MiniGameResourcePath, ClickSoundElement)}
        };

        /// <summary>
        /// Each array holds, in order, the end popup id, the back button id and the total win text
        /// id for one reward index. Only indexes 0 to 4 have entries, so reading any other index
        /// through the dictionary indexer throws KeyNotFoundException.
        /// </summary>
        public static Dictionary<int, string[]> MapRewardIndexToEndPopupData = new Dictionary<int, string[]>
        {
            {0, new[] {ZeroEndPopup, ZeroBackToGameButtonId, ZeroTotalWinTxtId}},
            {1, new[] {OneEndPopup, OneBackToGameButtonId, OneTotalWinTxtId}},
            {2, new[] {TwoEndPopup, TwoBackToGameButtonId, TwoTotalWinTxtId}},
            {3, new[] {ThreeEndPopup, ThreeBackToGameButtonId, ThreeTotalWinTxtId}},
            {4, new[] {FourEndPopup, FourBackToGameButtonId, FourTotalWinTxtId}}
        };
    }
}
