/*
 * Holds the fixed ids shared across the bonus game: the grid size, reward type names, element and
 * state names, format patterns for per-item element names, sound ids and popup ids.
 * ResourceMapping ties these names to the start popup, end popup or main resource path. Element
 * names built from the patterns must match the names in that mapping.
 */
using System.Collections.Generic;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;

namespace BRITEVEX.RoyalFlipBonus.BonusGameContainer
{
    public class RoyalFlipBonusConstants
    {
        /// <summary>
        /// Together with ColEntries this gives 4 * 6 = 24 cells. The table model creates that many
        /// items, and the mapping's [0..23] ranges cover the same ids.
        /// </summary>
        public const int RowEntries = 4;
        public const int ColEntries = 6;
        public const string RewardTypeMultiplier = "COINS_MULTIPLIER";
        public const string RewardTypeEndGame = "END_GAME";

        public const int BonusGameId = 0;

        //Buttons
        public const int EndGameId = 6;
        /// <summary>
        /// Formatting with an item id gives the element name, for example 7 gives "item_7", within
        /// the item_[0..23] mapping entry.
        /// </summary>
        public const string ButtonPattern = "item_{0}";

        public const int DelayDefault = 1000;

        public const int VibrationDelay = 7700;

        /// <summary>
        /// The two *_static states below pair with the animated multiplier and keep-playing states
        /// here, while the collect state has no static pair.
        /// </summary>
        public const string WinValueOfMultiplierState = "win_multi";
        public const string WinCollectState = "win_RF2";
        public const string WinKeepPlayingState = "win_RF1";
        
        public const string WinValueOfMultiplierStaticState = "win_multi_static";
        public const string WinKeepPlayingStaticState = "win_RF1_static";

        /// <summary>
        /// With id 5 the three patterns give "multi_txt5a", "multi_txt5b" and "multi_txt5c",
        /// matching the multi_txt[0..23]a/b/c mapping entries. MultiplierWinPattern gives
        /// "multiplier5_win".
        /// </summary>
        public const string MultiplierATextPattern = "multi_txt{0}a";
        public const string MultiplierBTextPattern = "multi_txt{0}b";
        public const string MultiplierCTextPattern = "multi_txt{0}c";
        /// <summary>
        /// XPattern and PatternX differ only in case: 3 gives "x3" or "X3".
        /// </summary>
        public const string XPattern = "x{0}";
        public const string PatternX = "X{0}";
        public const string MultiplierPattern = "item{0}_multi";
        public const string MultiplierWinPattern = "multiplier{0}_win";

        public const string CoinStaticState = "static";
        public const string CoinHightLightState = "up";

        //Bonus Elements

        public const string BonusMainElement = "main_mc";
        
        /// <summary>
        /// AverageBetId, AverageBetGameLabelId and AverageBetGameStateId share the value
        /// "average_bet". AverageBetStateId and ActiveBetStateId use a space instead of an
        /// underscore, so they do not equal their *GameStateId counterparts.
        /// </summary>
        public const string AverageBetId = "average_bet";
        public const string AverageBetLabelId = "average_bet_label";
        public const string AverageBetGameLabelId = "average_bet";
        public const string AverageBetStateId = "average bet";
        public const string AverageBetGameStateId = "average_bet";
        public const string TotalBetGameStateId = "bet_total";
        public const string TotalMultiplierGameStateId = "multiplier_total";
        public const string TotalWinGameStateId = "win_total";
        public const string ActiveBetStateId = "active bet";
        public const string ActiveBetGameStateId = "active_bet";

        //TicketElements
        public const string TicketId = "first_visit_ticket";
        public const string BetStateId = "bet";
        public const string TotalPrizeId = "total_prize";
        public const string ContinueButtonId = "btn_continue_collect";
        
        /// <summary>
        /// These are the state names set on the continue/collect button of the end popup.
        /// </summary>
        public const string ContinueState = "continue";
        public const string CollectState = "collect";
        public const int DigitsForConversion = 3;
        public const int DigitsAfterComma = 3;

        public const string ButtonGameSoundId = "btn_sound";
        public const string OnState = "on";
        public const string OffState = "off";

        public const string BgSound = "bonus_bg_sound";
        public const string MultiplierAddedSound = "multiplier_added_to_total";
        public const string RevealMultiplierSound = "multiplier_reveal";
        public const string IncrementOnTextChangeSound = "number_increment";
        
        public const string StartPopupId = "start_popup";
        public const string EndPopupId = "end_popup";
        
        public const string StartButtonId = "btn_start";
        public const string AverageBetTxtId = "count_bet";
        
        public const string BackToGameButtonId = "btn_backToGame";

        /// <summary>
        /// This one child name, "bonus_mania", is found under three different roots, so the mapping
        /// uses three separate keys below for it.
        /// </summary>
        public const string BonusManiaId = "bonus_mania";

        /// <summary>
        /// These values are only mapping keys. Each resolves to the bonus_mania element under the
        /// start popup, end popup or main resource path respectively.
        /// </summary>
        public const string StartPopupBonusManiaId = "StartPopupBonusManiaId";
        public const string EndPopupBonusManiaId = "EndPopupBonusManiaId";
        public const string HelpPageBonusManiaId = "HelpPageBonusManiaId";

        /// <summary>
        /// A dictionary initializer calls Add for each entry, so two entries with equal keys would
        /// throw ArgumentException when this is called. Every key here is distinct, including the
        /// three bonus mania keys that point at the same child name. Entries are grouped by root:
        /// start popup elements, end popup elements, then main resource elements and sounds. The
        /// exception is AverageBetLabelId, which sits in the main group but resolves under the
        /// start popup path. The five per-item entries are written as 0..23 ranges, matching the 24
        /// grid ids.
        /// </summary>
        public static Dictionary<string, ObjectPath> ResourceMapping(string resourcePath, string startPopupPath, string endPopupPath) =>
            new Dictionary<string, ObjectPath>
            {
                { StartPopupId, new ObjectPath(startPopupPath, StartPopupId) },
                { StartButtonId, new ObjectPath(startPopupPath, StartButtonId) },
                { AverageBetTxtId, new ObjectPath(startPopupPath, AverageBetTxtId) },
                { StartPopupBonusManiaId, new ObjectPath(startPopupPath, BonusManiaId) },

                { EndPopupId, new ObjectPath(endPopupPath, EndPopupId) },
                { TicketId, new ObjectPath(endPopupPath, TicketId) },
                { BackToGameButtonId, new ObjectPath(endPopupPath, BackToGameButtonId) },
                { ContinueButtonId, new ObjectPath(endPopupPath, ContinueButtonId) },
                { EndPopupBonusManiaId, new ObjectPath(endPopupPath, BonusManiaId) },
                { "txt_totalWin", new ObjectPath(endPopupPath, "txt_totalWin") },
                { "formula_txt", new ObjectPath(endPopupPath, "formula_txt") },
                { TotalPrizeId, new ObjectPath(endPopupPath, TotalPrizeId) },

                { BonusMainElement, new ObjectPath(resourcePath, BonusMainElement) },
                { AverageBetId, new ObjectPath(resourcePath, AverageBetId) },
                { TotalBetGameStateId, new ObjectPath(resourcePath, TotalBetGameStateId) },
                { TotalMultiplierGameStateId, new ObjectPath(resourcePath, TotalMultiplierGameStateId) },
                { TotalWinGameStateId, new ObjectPath(resourcePath, TotalWinGameStateId) },
                { AverageBetLabelId, new ObjectPath(startPopupPath, AverageBetLabelId) },
                { "btn_moreInfo", new ObjectPath(resourcePath, "btn_moreInfo") },
                { "btn_close", new ObjectPath(resourcePath, "btn_close") },
                { ButtonGameSoundId, new ObjectPath(resourcePath, ButtonGameSoundId) },
                { "helpPage", new ObjectPath(resourcePath, "helpPage") },
                { HelpPageBonusManiaId, new ObjectPath(resourcePath, BonusManiaId) },
                
                { BgSound, new ObjectPath(resourcePath, BgSound) },
                { MultiplierAddedSound, new ObjectPath(resourcePath, MultiplierAddedSound) },
                { RevealMultiplierSound, new ObjectPath(resourcePath, RevealMultiplierSound) },
                { IncrementOnTextChangeSound, new ObjectPath(resourcePath, IncrementOnTextChangeSound) },
                
                {"item_[0..23]", new ObjectPath(resourcePath, "item_[0..23]")},
                {"multi_txt[0..23]a", new ObjectPath(resourcePath, "multi_txt[0..23]a")},
                {"multi_txt[0..23]b", new ObjectPath(resourcePath, "multi_txt[0..23]b")},
                {"multi_txt[0..23]c", new ObjectPath(resourcePath, "multi_txt[0..23]c")},
                {"multiplier[0..23]_win", new ObjectPath(resourcePath, "multiplier[0..23]_win")}
            };
    }
}
