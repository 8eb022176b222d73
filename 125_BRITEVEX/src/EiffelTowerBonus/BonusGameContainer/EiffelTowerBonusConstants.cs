/*
 * Holds the fixed settings of the pick-lines bonus: the grid size, the reward type strings found
 * in server combinations, item state names, element and popup ids, and sound and voice-over ids.
 * It also builds the table that maps each logical id to an ObjectPath. EiffelTowerBonusDataBuilder
 * sizes its row arrays with RowCount and tells losing and win-all combinations apart by comparing
 * reward types with EndGameRewardType and WinAllRewardType. Ids such as AverageBetId serve both as
 * dictionary keys and as child names inside ObjectPath.
 */
using System.Collections.Generic;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;

namespace BRITEVEX.EiffelTowerBonus.BonusGameContainer
{
    public class EiffelTowerBonusConstants
    {
        public const int BonusGameId = 1;
        /// <summary>
        /// RowCount times ItemsInRow gives 28 grid items, ids 0 to 27. These match the
        /// "item_[0..27]" entry in the mapping below. An item's id is row * 7 + index, so row 2,
        /// index 3 is item 17.
        /// </summary>
        public const int RowCount = 4;
        public const int ItemsInRow = 7;
        public const int DelayAfterRow = 1000;
        public const bool EiffelTowerNeedChangeTextOnStartPopup = false;
        public const bool EiffelTowerNeedXRangeAfterFormat = true;
        public const bool GoingOutNeedChangeTextOnStartPopup = true;
        public const bool GoingOutNeedXRangeAfterFormat = false;

        /// <summary>
        /// These values are compared with reward.type in each server combination. An END_GAME
        /// reward marks a losing pick. A WIN_ALL reward marks a combination whose multiplier the
        /// data builder sets to 0.
        /// </summary>
        public const string EndGameRewardType = "END_GAME";
        public const string WinAllRewardType = "WIN_ALL";

        /// <summary>
        /// State names are plain strings. Changing a value changes which state name is requested,
        /// and LoseDimStaticState's value does not follow its name's pattern.
        /// </summary>
        public const string InactiveState = "inactive";
        public const string SelectState = "select";
        public const string WinAllStaticState = "win_all_static";
        public const string WinAllState = "win_all";
        public const string WinAllDimState = "win_all_dim";
        public const string WinStaticState = "win_static";
        public const string WinState = "win";
        public const string WinDimState = "win_dim";
        public const string LoseDimState = "lose_dim";
        public const string WinFinishState = "win_finish";
        public const string WinDimStaticState = "win_dim_static";
        public const string WinAllDimStaticState = "win_all_dim_static";
        public const string LoseDimStaticState = "win_lose_dim_static";

        public const string OnState = "on";
        public const string OffState = "off";

        public const string BonusMainElement = "main_mc";
        public const string Title = "touch_select";

        public const string AverageBetId = "average_bet";
        public const string TotalMultiplierId = "total_multiplier";
        public const string StartAverageBetLabelId = "start_average_bet_label";
        public const string AverageBetLabelId = "average_bet_label";
        public const string TicketId = "first_visit_ticket";
        public const string BetStateId = "bet";
        public const string TotalPrizeId = "total_prize";

        public const string BgSound = "sound_pick_lines_bg";
        public const string MultiplierAddedSound = "multiplier_added_to_total";
        public const string RevealMultiplierSound = "reveal_multiplier";
        /// <summary>
        /// Each count goes with the sound set id of the same group: StartVoiceOvers has 8 entries
        /// and InGameVoiceOvers has 10.
        /// </summary>
        public const int StartVoiceOversAmount = 8;
        public const int InGameVoiceOversAmount = 10;
        public const int DelayBeforeVo = 100;
        public const string StartVoiceOvers = "sound_randomSet_0";
        public const string InGameVoiceOvers = "sound_randomSet_1";
        /// <summary>
        /// This is a string.Format pattern, so an argument of 3 gives "timer_3".
        /// VoiceOversTimerStatePattern is the same prefix with no placeholder, so it can match
        /// names by their start.
        /// </summary>
        public const string VoiceOversTimerPattern = "timer_{0}";
        public const string VoiceOversTimerStatePattern = "timer_";

        public const string StartPopupId = "start_popup";
        public const string EndPopupId = "end_popup";
        public const string StartButtonId = "btn_start";
        public const string AverageBetTxtId = "count_bet";
        public const string BackToGameButtonId = "btn_backToGame";
        public const string ButtonGameSoundId = "btn_sound";

        /// <summary>
        /// Each key is a logical id, and each value pairs one of three base paths with a child
        /// name: start popup, end popup, or the main resource. StartAverageBetLabelId points at a
        /// child named "average_bet_label" under the start popup, while AverageBetLabelId points at
        /// a child of the same name under the main resource. Keys must stay unique, because the
        /// collection initializer calls Dictionary.Add, which throws ArgumentException on a
        /// duplicate key.
        /// </summary>
        public static Dictionary<string, ObjectPath> PickLinesBonusIdMapping(
            string resourcePath, string startPopupPath, string endPopupPath)
        {
            return new Dictionary<string, ObjectPath>
            {
                { StartPopupId, new ObjectPath(startPopupPath, StartPopupId) },
                { StartButtonId, new ObjectPath(startPopupPath, StartButtonId) },
                { AverageBetTxtId, new ObjectPath(startPopupPath, AverageBetTxtId) },
                { StartAverageBetLabelId, new ObjectPath(startPopupPath, AverageBetLabelId) },

                { EndPopupId, new ObjectPath(endPopupPath, EndPopupId) },
                { TicketId, new ObjectPath(endPopupPath, TicketId) },
                { BackToGameButtonId, new ObjectPath(endPopupPath, BackToGameButtonId) },
                { "txt_totalWin", new ObjectPath(endPopupPath, "txt_totalWin") },
                { "formula_txt", new ObjectPath(endPopupPath, "formula_txt") },
                { TotalPrizeId, new ObjectPath(endPopupPath, TotalPrizeId) },

                { BonusMainElement, new ObjectPath(resourcePath, BonusMainElement) },
                { Title, new ObjectPath(resourcePath, Title) },
                { AverageBetId, new ObjectPath(resourcePath, AverageBetId) },
                { TotalMultiplierId, new ObjectPath(resourcePath, TotalMultiplierId) },
                { AverageBetLabelId, new ObjectPath(resourcePath, AverageBetLabelId) },
                { "btn_moreInfo", new ObjectPath(resourcePath, "btn_moreInfo") },
                { "btn_close", new ObjectPath(resourcePath, "btn_close") },
                { ButtonGameSoundId, new ObjectPath(resourcePath, ButtonGameSoundId) },
                { "helpPage", new ObjectPath(resourcePath, "helpPage") },

                { BgSound, new ObjectPath(resourcePath, BgSound) },
                { MultiplierAddedSound, new ObjectPath(resourcePath, MultiplierAddedSound) },
                { RevealMultiplierSound, new ObjectPath(resourcePath, RevealMultiplierSound) },
                { StartVoiceOvers, new ObjectPath(resourcePath, StartVoiceOvers) },
                { InGameVoiceOvers, new ObjectPath(resourcePath, InGameVoiceOvers) },

                { "item_[0..27]", new ObjectPath(resourcePath, "item_[0..27]") }
            };
        }
    }
}
