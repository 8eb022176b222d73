/*
 * Holds the element ids, state names, format patterns, sound ids and navigation codes that the gem
 * bonus action builder and configuration refer to. PickLinesBonusIdMapping pairs each element id
 * with an ObjectPath under the start popup, end popup or main resource path. The configuration
 * parses that table into the container's resource map.
 */
using System.Collections.Generic;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;

namespace BRITEVEX.PreciousGemstone.BonusGameContainer
{
    public class PreciousGemstoneBonusConstants
    {
        public const int BonusGameId = 1;
        /// <summary>
        /// The start popup ids resolve under the start popup path in the mapping below.
        /// </summary>
        public const string StartPopupId = "start_popup";
        public const string StartButtonId = "btn_start";
        public const bool PreciousGemstoneNeedChangeTextOnStartPopup = false;

        public const string BonusManiaLogoStartPopup = "BonusManiaStart";
        public const string BonusManiaLogoShowState = "showLabel";
        public const string BonusManiaLogoHideState = "hideLabel";

        /// <summary>
        /// The label element shows average_bet normally and bet when the start model's IsMfe is
        /// set; average_bet is also the id of the average bet text element.
        /// </summary>
        public const string AverageBetBottomLabel = "average_bet_label";
        public const string AverageBetBottomState = "average_bet";
        public const string ActiveBetBottomState = "bet";

        public const string AverageBetBottomPanelId = "average_bet";
        public const string MultiplierBottomPanelText = "multiplier_txt";
        public const string TotalPrizeBottomPanelText = "total_prize_txt";
        public const string BonusManiaLogoMainGame = "BonusManiaGame";
        public const string BonusManiaLogoHelpPage = "BonusManiaHP";

        public const int SetAmount = 5;
        /// <summary>
        /// Formatted with a stair Id: Id 3 gives multiplier_txt_3.
        /// </summary>
        public const string StairsPattern = "multiplier_txt_{0}";
        public const string EndGameRewardType = "END_GAME";
        /// <summary>
        /// These four patterns take an item's FeatureId, so FeatureId 4 gives show_4, win_4, dim_4
        /// or reveal_4. The show state marks a picked item; the other three are chosen during the
        /// final reveal.
        /// </summary>
        public const string ShowStatePattern = "show_{0}";
        public const string WinStatePattern = "win_{0}";
        public const string DimStatePattern = "dim_{0}";
        public const string DimStaticStatePattern = "reveal_{0}";
        public const string CoinsMultiplierReward = "COINS_MULTIPLIER";

        #region sounds

        /// <summary>
        /// Restore switches this sound element to the loop state.
        /// </summary>
        public const string BgSound = "bonusGame_sounds";
        public const string BgSoundState = "loop";
        public const string MultiplierAddedSound = "multiplier_added_to_total";
        public const string RevealMultiplierSound = "reveal_multiplier";
        public const string WinItemSoundState = "play";

        #endregion

        /// <summary>
        /// The start path waits for this element's transition state, restore sets it to game, and
        /// the end path waits for hide.
        /// </summary>
        public const string BonusMainElement = "main_mc";

        #region end popup

        public const string EndPopupId = "end_popup";
        public const string BetEndPopupText = "txt_totalWin";
        public const string BackToGameButtonId = "btn_backToGame";
        public const string BonusManiaLogoEndPopup = "BonusManiaEnd";
        /// <summary>
        /// Switched to collect when IsMfe is set and to btg otherwise.
        /// </summary>
        public const string BackToGameCollectLabel = "btn_switch";
        public const string BackToGameState = "btg";
        public const string CollectState = "collect";
        public const string TicketId = "first_visit_ticket";

        #endregion

        /// <summary>
        /// Compared with UserActionResult.UserChoose for navigation actions: 0 opens the help page
        /// and 1 closes it.
        /// </summary>
        public const int OpenHelpPage = 0;
        public const int CloseHelpPage = 1;

        /// <summary>
        /// Keys are the element ids the action builder addresses, and each ObjectPath joins one of
        /// the three paths with an element name. Start popup elements go under startPopupPath and
        /// end popup elements under endPopupPath. The main board, bottom panel texts, more-info and
        /// close buttons and sounds go under resourcePath. The bracketed range keys are the only
        /// entries with the item_ and multiplier_txt_ prefixes that the builder forms from ids.
        /// </summary>
        public static Dictionary<string, ObjectPath> PickLinesBonusIdMapping(string resourcePath, string startPopupPath, string endPopupPath)
        {
            return new Dictionary<string, ObjectPath>
            {
                {StartPopupId, new ObjectPath(startPopupPath, StartPopupId)},
                {StartButtonId, new ObjectPath(startPopupPath, StartButtonId)},
                {EndPopupId, new ObjectPath(endPopupPath, EndPopupId)},
                { TicketId, new ObjectPath(endPopupPath, TicketId)},
                { BackToGameButtonId, new ObjectPath(endPopupPath, BackToGameButtonId)},
                { BetEndPopupText, new ObjectPath(endPopupPath, BetEndPopupText)},
                { "formula_txt", new ObjectPath(endPopupPath, "formula_txt")},
                {BonusMainElement, new ObjectPath(resourcePath, BonusMainElement)},
                {AverageBetBottomPanelId, new ObjectPath(resourcePath, AverageBetBottomPanelId)},
                {MultiplierBottomPanelText, new ObjectPath(resourcePath, MultiplierBottomPanelText)},
                {"btn_moreInfo", new ObjectPath(resourcePath, "btn_moreInfo")},
                {"btn_close", new ObjectPath(resourcePath, "btn_close") },
                { BgSound, new ObjectPath(resourcePath, BgSound) },
                { MultiplierAddedSound, new ObjectPath(resourcePath, MultiplierAddedSound) },
                { RevealMultiplierSound, new ObjectPath(resourcePath, RevealMultiplierSound) },
                { "item_[0..19]", new ObjectPath(resourcePath, "item_[0..19]") },
                { "multiplier_txt_[0..4]", new ObjectPath(resourcePath, "multiplayer_txt_[0..4]") },
                {TotalPrizeBottomPanelText, new ObjectPath(resourcePath, TotalPrizeBottomPanelText)},
                {BonusManiaLogoStartPopup, new ObjectPath(startPopupPath, BonusManiaLogoStartPopup)},
                {BonusManiaLogoHelpPage, new ObjectPath(resourcePath, BonusManiaLogoHelpPage)},
                {BonusManiaLogoMainGame, new ObjectPath(resourcePath, BonusManiaLogoMainGame)},
                {BonusManiaLogoEndPopup, new ObjectPath(endPopupPath, BonusManiaLogoEndPopup)},
                {AverageBetBottomLabel, new ObjectPath(resourcePath, AverageBetBottomLabel)},
                {BackToGameCollectLabel, new ObjectPath(endPopupPath, BackToGameCollectLabel)}
            };
        }
    }
}
