/*
 * Holds the ids, state names, patterns and resource paths the dice bonus uses to find and drive
 * its scene objects. Most strings are node ids or animation state names. Those containing {0} are
 * format patterns that other code fills with a number. ResourceIdMapping links each id to an
 * ObjectPath, which pairs one of the scene files with the object name inside it, so a resource
 * provider can look an object up by id.
 */
using System.Collections.Generic;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;

namespace BRITEVEX.LondonBonus.BonusGameContainer
{
    public class LondonBonusConstants
    {
        public const int BonusGameId = 3;

        public const string BonusGameHolderId = "holder_puppyGame";
        public const string AssetsTag = "london_bonus";
        public const string HelpPageAssetsTag = "london_bonus_help_page";

        /// <summary>
        /// This static array can list path constants declared further down because consts are
        /// compile-time values, so their order of declaration does not matter.
        /// </summary>
        public static string[] BonusResourcePaths =
        {
            BonusResourcePath,
            StartPopupResourcePath,
            BonusEndPopup
        };

        public const string HelpPageMfeId = "london_help_page_mfe";
        public const string HelpPageId = "london_help_page";

        public const string StartPopup = "start_popup";
        /// <summary>
        /// The start and end popup badges share the object name bonus_mfe in different scene files;
        /// separate ids keep their mapping keys distinct.
        /// </summary>
        public const string StartPopupGameManiaBadgeId = "bonus_mfe";
        public const string EndPopupGameManiaBadgeId = "bonus_mfe_end";
        public const string GameManiaBadgeState = "bonus_mania";
        public const string EndPopupButtonId = "mfe_btn";
        public const string MfeState = "mfe";

        public const string PopupContentNode = "bonus_games";

        public const string StartButtonId = "btn_start";
        public const string PopupsBonusGameName = "london";
        public const string BonusMainElement = "main";
        public const string EndPopup = "end_popup";
        public const string BackToGameButtonId = "btn_backToGame";
        /// <summary>
        /// Maps to the bonus_games object of the end popup scene, while PopupContentNode maps to
        /// the object of the same name in the start popup scene.
        /// </summary>
        public const string EndPopupContentNode = "end_bonus_games";


        public const string TitleAverageBet = "average_bet";

        public const string TitleBet = "bet";

        public const string EndPopupBetTypeId = "total_prize";

        public const string TooltipsId = "tooltips";

        public const string TryAgainState = "try_again";
        public const string CompleteState = "complete";

        public const int DelayBeforeWinAnimation = 500;

        public const int MaxBonusGameRounds = 3;

        public const int NextRowCubeIndex = 3;

        /// <summary>
        /// Round ids and feature GroupIds share one scale: the input processor offers the items
        /// whose GroupId equals the current round id.
        /// </summary>
        public const int FirstRoundFeaturesGroupId = 0;

        /// <summary>
        /// Used both as a format string and as a ResourceIdMapping key; the input processor passes
        /// it unformatted to a pattern search over the main node.
        /// </summary>
        public const string DiceIdPattern = "dice_{0}";

        public const string DiceIntroState = "intro";

        /// <summary>
        /// The play, static and dim dice states take a number through {0}; the caller chooses which
        /// number.
        /// </summary>
        public const string DicePlayWinState = "play_{0}_win";

        public const string DicePlayNoWinState = "play_{0}_no_win";

        public const string DiceStaticState = "static_{0}";

        public const string DicePlayDimState = "play_{0}_dim";

        public const string DiceDimState = "dim_{0}";

        public const string SetTxtPattern = "dice_{0}/multiplier_txt";

        public const string MultiplierBoxId = "multiplier_box_anim";

        public const string TotalPrizeAnimId = "total_prize_box_anim";

        public const string BackgoundLineId = "line_bg";

        /// <summary>
        /// Equals BackgroundLineStaticPattern formatted with 0.
        /// </summary>
        public const string BackgroundLineStartGameState = "line_0_static";

        public const string BackgroundLinePattern = "line_{0}_anim";

        public const string BackgroundLineStaticPattern = "line_{0}_static";

        public const string MultiplierTextBoxId = "multiplier_txt";

        /// <summary>
        /// Same string as TitleAverageBet, so both resolve to the average_bet object.
        /// </summary>
        public const string AverageBetTextBoxId = "average_bet";

        public const string TotalPrizeTextBoxId = "total_prize_txt";

        public const string BetBoxId = "bet_states";

        public const string BetBoxAvgBetState = "avg_bet";

        public const string BetBoxBetState = "bet";

        public const string SoundBgId = "sound_bg";


        public const string BonusResourcePath = "DiceModule/London/game/scene@.object";
        public const string StartPopupResourcePath = "PickBonus/LucyCasinoBonusPopups/scene_start@.object";
        public const string HelpPagePath = "DiceModule/London/helpPage/game/scene_infoBtn@.object";
        public const string HelpPageMfePath = "DiceModule/London/helpPage/game/scene_infoBtn_mfe@.object";
        public const string BonusEndPopup = "PickBonus/LucyCasinoBonusPopups/scene_end@.object";

        /// <summary>
        /// Several keys can point to one object. Both the dice pattern and its range form resolve
        /// to the same dice range in the game scene, and the multiplier text keys do the same.
        /// Lookups therefore work with either spelling.
        /// </summary>
        public static readonly Dictionary<string, ObjectPath> ResourceIdMapping = new Dictionary<string, ObjectPath>
        {
            {"main", new ObjectPath(BonusResourcePath, "main")},
            {"sound_bg", new ObjectPath(BonusResourcePath, "sound_bg")},
            {"start_popup", new ObjectPath(StartPopupResourcePath, "start_popup")},
            {"bonus_games", new ObjectPath(StartPopupResourcePath, "bonus_games")},
            {"bonus_mfe", new ObjectPath(StartPopupResourcePath, "bonus_mfe")},
            {"btn_start", new ObjectPath(StartPopupResourcePath, "btn_start")},
            {"multiplier_txt", new ObjectPath(BonusResourcePath, "multiplier_txt")},
            {"average_bet", new ObjectPath(BonusResourcePath, "average_bet")},
            {"total_prize_txt", new ObjectPath(BonusResourcePath, "total_prize_txt")},
            {"bet_states", new ObjectPath(BonusResourcePath, "bet_states")},
            {"multiplier_box_anim", new ObjectPath(BonusResourcePath, "multiplier_box_anim")},
            {"total_prize_box_anim", new ObjectPath(BonusResourcePath, "total_prize_box_anim")},
            {"txt_totalWin", new ObjectPath(BonusEndPopup, "txt_totalWin")},
            {"formula_txt", new ObjectPath(BonusEndPopup, "formula_txt")},
            {"end_bonus_games", new ObjectPath(BonusEndPopup, "bonus_games")},
            {"total_prize", new ObjectPath(BonusEndPopup, "total_prize")},
            {"mfe_btn", new ObjectPath(BonusEndPopup, "mfe_btn")},
            {"bonus_mfe_end", new ObjectPath(BonusEndPopup, "bonus_mfe")},
            {"tooltips", new ObjectPath(BonusResourcePath, "tooltips")},
            {"end_popup", new ObjectPath(BonusEndPopup, "end_popup")},
            {"dice_{0}", new ObjectPath(BonusResourcePath, "dice_[0..11]")},
            {"dice_[0..11]", new ObjectPath(BonusResourcePath, "dice_[0..11]")},
            {"dice_[0..11]/multiplier_txt", new ObjectPath(BonusResourcePath, "dice_[0..11]/multiplier_txt")},
            {"dice_{0}/multiplier_txt", new ObjectPath(BonusResourcePath, "dice_[0..11]/multiplier_txt")},
            {"line_bg", new ObjectPath(BonusResourcePath, "line_bg")},
            {"btn_backToGame", new ObjectPath(BonusEndPopup, "btn_backToGame")},
            {"btn_moreInfo", new ObjectPath(BonusResourcePath, "btn_moreInfo")}

        };
    }
}
