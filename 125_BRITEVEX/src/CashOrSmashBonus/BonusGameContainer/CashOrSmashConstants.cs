/*
 * Holds the string ids, the reward type name and the lookup tables that the bonus setup and its
 * response parsing share. PickBonusIdMapping turns the ids into a dictionary from each id to an
 * ObjectPath in one of three resources, so the same string is both the lookup key and the object
 * name inside its resource. CashOrSmashDataBuilder uses three of these values: LastRoundIndex to
 * recognise the final round, CoinsMultiplierReward to choose which combination reward becomes an
 * item's value, and MultiplierToItemId to turn those values into multiplier indexes.
 */
using System.Collections.Generic;

using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;

namespace BRITEVEX.CashOrSmashBonus.BonusGameContainer
{
    /// <summary>
    /// Has only static members. MaxAvailableItems, MultiplierToItemId and LastRoundIndex are static
    /// fields rather than constants, so a change to one is seen by every caller in the process.
    /// </summary>
    internal class CashOrSmashConstants
    {
        /// <summary>
        /// PickBonusIdMapping resolves the first seven ids against a popup resource instead of
        /// resourcePath: StartPopup and StartButtonId go to resourceStartPopup, and the five
        /// EndPopup ids go to resourceEndPopup.
        /// </summary>
        public const string StartPopup = "start_popup";
        public const string StartButtonId = "btn_close";
        public const string EndPopupId = "end_popup";
        public const string EndPopupBtnCloseId = "btn_backToGame";
        public const string EndPopupContentId = "pop_ups";
        public const string EndPopupFormulaId = "txt_formula_text";
        public const string EndPopupTotalWinId = "txt_total_win";

        /// <summary>
        /// From here on, every id that PickBonusIdMapping includes is resolved against the main
        /// resourcePath.
        /// </summary>
        public const string SoundBgId = "sound_bg";
        public const string FirstItemPickVoId = "sound_pickVo";
        public const string PickSoundId = "sound_pick";
        public const string RoundAppearingSoundId = "sound_roundVo";

        public const string SmashingVoSoundId = "sound_smashingVo";
        public const string ItemSmashingSoundId = "sound_smashing";
        public const string MultipliersVoSoundId = "sound_multipliersVo";
        public const string NegativeMultiplierRevealSoundId = "sound_win0";
        public const string PositiveMultiplierRevealSoundId = "sound_win1";

        public const string SwipeMultiplierSound = "sound_swipeVo";
        
        public const string FinalSoundId = "sound_final";
        public const string KeepVoSoundId = "sound_keepVo";
        public const string WinVoSoundId = "sound_winVo";

        public const string ShowInfoPageSoundId = "show_info";
        
        public const string AnnouncementId = "announcement";
        public const string FlySymbolId = "fly_pig";
        public const string BottomPinId = "pin_0";

        public const string TimerId = "timer";

        public const string PlankId = "plank";

        public const string GameId = "game";
        public const string StartPrizeId = "txt_totalWin";
        public const string FlyLetterId = "fly_letters";
        public const string PlankActiveLetterId = "active_letters";
        public const string PlankLetterId = "letters";
        public const string RoundInfoId = "round";
        public const string PicksLeftTextId = "txt_picks";
        public const string RoundInfoTxtId = "txt_round";
        public const string PicksLeftRoundId = "txt_picks_round";

        public const string ItemBoxId = "item_box";
        public const string LucyId = "lucy_smash";
        public const string LucyLetterId = "lucy_letters";
        public const string InfoButtonId = "interact_item_0";
        /// <summary>
        /// PickBonusIdMapping has no key for DisableState, EmptyState, PicksState, BankersPattern
        /// or CoinsMultiplierReward, so none of them is resolved to an ObjectPath there.
        /// </summary>
        public const string DisableState = "disable";
        public const string LucyMultipliersId = "multipliers";
        public const string OfferTxtMultiplierId = "txt_multiplier_offer";
        public const string OfferFormulaTextId = "txt_formulaText";
        public const string BankersFrameId = "safe";
        public const string BankersId = "bankers";
        /// <summary>
        /// Composite format string with one placeholder, so string.Format(BankersPattern, 3) yields
        /// "banker3".
        /// </summary>
        public const string BankersPattern = "banker{0}";
        public const string OfferId = "offer";
        public const string PreviousOfferId = "prev_offer";
        /// <summary>
        /// Has the same value as BestMultiplierId. PickBonusIdMapping already holds the literal
        /// "txt_multiplier" key once, so adding either constant there as another key would make the
        /// initializer throw ArgumentException.
        /// </summary>
        public const string PreviousOffersPrefix = "txt_multiplier";

        public const string LucyFakeMultipliersId = "multipliers_fake";

        public const string FinalRoundItemId = "lucy_final";
        public const string FinalMultipliersId = "final_multipliers";
        public const string LetterKeepId = "letters_keep";
        public const string LetterTradeId = "letters_trade";
        public const string BestMultiplierId = "txt_multiplier";

        public const string EmptyState = "empty";
        public const string PicksState = "picks";

        /// <summary>
        /// SetRewardToItems matches on this reward type: within a combination, the first reward of
        /// this type supplies the item's value, truncated to int.
        /// </summary>
        public const string CoinsMultiplierReward = "COINS_MULTIPLIER";

        public const int HighMultipliersStartId = 13;

        /// <summary>
        /// 30 equals the number of items covered by the "item_[0..29]" range key in
        /// PickBonusIdMapping.
        /// </summary>
        public static int MaxAvailableItems = 30;
        
        /// <summary>
        /// Builds a new dictionary on every call, so a caller that changes its copy does not affect
        /// other callers. Each key is an id string, and each value pairs that same string with the
        /// resource it lives in. Range keys such as "item_[0..29]" are stored verbatim, and this
        /// method does not expand them.
        /// </summary>
        public static Dictionary<string, ObjectPath> PickBonusIdMapping(string resourcePath, string resourceStartPopup, string resourceEndPopup)
        {
            // The collection initializer calls Add for each entry, so a repeated key, including
            // two constants with equal values, throws ArgumentException when the method runs
            // rather than overwriting the earlier entry.
            return new Dictionary<string, ObjectPath>
            {
                {StartPopup,                new ObjectPath(resourceStartPopup, StartPopup)},
                {StartButtonId,             new ObjectPath(resourceStartPopup, StartButtonId)},
                {EndPopupId,                new ObjectPath(resourceEndPopup, EndPopupId)},
                {EndPopupBtnCloseId,        new ObjectPath(resourceEndPopup, EndPopupBtnCloseId)},
                {EndPopupContentId,         new ObjectPath(resourceEndPopup, EndPopupContentId)},
                {EndPopupFormulaId,         new ObjectPath(resourceEndPopup, EndPopupFormulaId)},
                {EndPopupTotalWinId,        new ObjectPath(resourceEndPopup, EndPopupTotalWinId)},

                {SoundBgId,             new ObjectPath(resourcePath, SoundBgId)},
                {FirstItemPickVoId,     new ObjectPath(resourcePath, FirstItemPickVoId)},
                {PickSoundId,           new ObjectPath(resourcePath, PickSoundId)},
                {FlySymbolId,           new ObjectPath(resourcePath, FlySymbolId)},
                {"item_[0..29]",        new ObjectPath(resourcePath, "item_[0..29]")}, // can send one item setup (if we have one item)
                {"multiplier_[0..25]",  new ObjectPath(resourcePath, "multiplier_[0..25]")}, // can send one item setup (if we have one item)

                {AnnouncementId,            new ObjectPath(resourcePath, AnnouncementId)},
                {BottomPinId,               new ObjectPath(resourcePath, BottomPinId)},
                {TimerId,                   new ObjectPath(resourcePath, TimerId)},
                {PlankId,                   new ObjectPath(resourcePath, PlankId)},
                {GameId,                    new ObjectPath(resourcePath, GameId)},
                {StartPrizeId,              new ObjectPath(resourcePath, StartPrizeId)},
                {FlyLetterId,               new ObjectPath(resourcePath, FlyLetterId)},
                {PlankActiveLetterId,       new ObjectPath(resourcePath, PlankActiveLetterId)},
                {PlankLetterId,             new ObjectPath(resourcePath, PlankLetterId)},
                {RoundAppearingSoundId,     new ObjectPath(resourcePath, RoundAppearingSoundId)},
                {RoundInfoId,               new ObjectPath(resourcePath, RoundInfoId)},
                {PicksLeftTextId,           new ObjectPath(resourcePath, PicksLeftTextId)},
                {RoundInfoTxtId,            new ObjectPath(resourcePath, RoundInfoTxtId)},
                {PicksLeftRoundId,          new ObjectPath(resourcePath, PicksLeftRoundId)},

                {ItemBoxId,                      new ObjectPath(resourcePath, CashOrSmashConstants.ItemBoxId)},
                {LucyId,                         new ObjectPath(resourcePath, CashOrSmashConstants.LucyId)},
                {LucyLetterId,                   new ObjectPath(resourcePath, CashOrSmashConstants.LucyLetterId)},
                {SmashingVoSoundId,              new ObjectPath(resourcePath, CashOrSmashConstants.SmashingVoSoundId)},
                {LucyMultipliersId,              new ObjectPath(resourcePath, CashOrSmashConstants.LucyMultipliersId)},
                
                {LucyFakeMultipliersId,          new ObjectPath(resourcePath, CashOrSmashConstants.LucyFakeMultipliersId)},
                
                {ItemSmashingSoundId,           new ObjectPath(resourcePath, CashOrSmashConstants.ItemSmashingSoundId)},
                {MultipliersVoSoundId,          new ObjectPath(resourcePath, CashOrSmashConstants.MultipliersVoSoundId)},
                {NegativeMultiplierRevealSoundId,    new ObjectPath(resourcePath, CashOrSmashConstants.NegativeMultiplierRevealSoundId)},
                {PositiveMultiplierRevealSoundId,    new ObjectPath(resourcePath, CashOrSmashConstants.PositiveMultiplierRevealSoundId)},
                
                {InfoButtonId,                   new ObjectPath(resourcePath, CashOrSmashConstants.InfoButtonId)},
                {"txt_multiplier[0..4]",         new ObjectPath(resourcePath, "txt_multiplier[0..4]")},
                {OfferFormulaTextId,             new ObjectPath(resourcePath, CashOrSmashConstants.OfferFormulaTextId)},
                {OfferTxtMultiplierId,           new ObjectPath(resourcePath, CashOrSmashConstants.OfferTxtMultiplierId)},
                {BankersFrameId,                 new ObjectPath(resourcePath, CashOrSmashConstants.BankersFrameId)},
                {BankersId,                      new ObjectPath(resourcePath, CashOrSmashConstants.BankersId)},
                {OfferId,                        new ObjectPath(resourcePath, CashOrSmashConstants.OfferId)},
                {PreviousOfferId,                new ObjectPath(resourcePath, CashOrSmashConstants.PreviousOfferId)},
                {SwipeMultiplierSound,           new ObjectPath(resourcePath, CashOrSmashConstants.SwipeMultiplierSound)},
                {FinalRoundItemId,               new ObjectPath(resourcePath, CashOrSmashConstants.FinalRoundItemId)},
                {FinalMultipliersId,             new ObjectPath(resourcePath, CashOrSmashConstants.FinalMultipliersId)},
                {LetterKeepId,                   new ObjectPath(resourcePath, CashOrSmashConstants.LetterKeepId)},
                {LetterTradeId,                  new ObjectPath(resourcePath, CashOrSmashConstants.LetterTradeId)},
                {FinalSoundId,                   new ObjectPath(resourcePath, CashOrSmashConstants.FinalSoundId)},
                {KeepVoSoundId,                  new ObjectPath(resourcePath, CashOrSmashConstants.KeepVoSoundId)},
                { "txt_multiplier",  new ObjectPath(resourcePath, "txt_multiplier")}, // can send one item setup (if we have one item)
                {WinVoSoundId, new ObjectPath(resourcePath, CashOrSmashConstants.WinVoSoundId)},
                {ShowInfoPageSoundId, new ObjectPath(resourcePath, ShowInfoPageSoundId)}
            };
        }

        /// <summary>
        /// Maps a whole-number multiplier to an index from 0 to 25 that rises with the multiplier;
        /// its 26 entries match the "multiplier_[0..25]" range key. The builder looks values up
        /// with the indexer, so a reward missing from this table, such as 11 or 1, throws
        /// KeyNotFoundException. A reward of 125 gives index 19.
        /// </summary>
        public static Dictionary<int, int> MultiplierToItemId = new Dictionary<int, int>
        {
            {2  , 0 },
            {3  , 1 },
            {4  , 2 },
            {5  , 3 },
            {6  , 4 },
            {7  , 5 },
            {8  , 6 },
            {9  , 7 },
            {10 , 8 },
            {12 , 9 },
            {15 , 10},
            {20 , 11},
            {30 , 12},
            {50 , 13},
            {60 , 14},
            {70 , 15},
            {80 , 16},
            {90 , 17},
            {100, 18},
            {125, 19},
            {150, 20},
            {200, 21},
            {300, 22},
            {500, 23},
            {750, 24},
            {1000, 25}
        };

        /// <summary>
        /// CashOrSmashDataBuilder compares this with the server's gameRound. When they are equal,
        /// items with groupId 0 are kept, click results skip the offer, and last-round data is
        /// built.
        /// </summary>
        public static int LastRoundIndex = 6;
    }
}
