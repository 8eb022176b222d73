namespace BRITEVEX.MacauBonus.BonusGameContainer {

    using System.Collections.Generic;
    using System.Linq;

    using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
    using BRITEVEX.AnimationBuilder.Implementation.ActionFactories;
    using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;
    using BRITEVEX.MacauBonus.BonusGameContainer.Models;

    /// <summary>
    /// The lucy macau bonus constants.
    /// </summary>
    public static class MacauBonusConstants {

        #region Constants

        /// <summary>
        /// The bonus game id.
        /// </summary>
        public const int BonusGameId = 0;

        /// <summary>
        /// The default state.
        /// </summary>
        public const string DefaultState = "default";

        /// <summary>
        /// The disable state.
        /// </summary>
        public const string DisableState = "disable";

        /// <summary>
        /// The disabled state.
        /// </summary>
        public const string DisabledState = "disabled";

        /// <summary>
        /// The cards count.
        /// </summary>
        public const int CardsCount = 20;

        /// <summary>
        /// The cards combinations count.
        /// </summary>
        public const int CardsCombinationsCount = 15;

        /// <summary>
        /// The show cards delay.
        /// </summary>
        public const int ShowCardsDelay = 2000;

        /// <summary>
        /// The show chosen card delay.
        /// </summary>
        public const int ShowChosenCardDelay = 1000;

        /// <summary>
        /// The turn delay.
        /// </summary>
        public const int TurnDelay = 50;

        /// <summary>
        /// The turn duration.
        /// </summary>
        public const int TurnDuration = 500;

        /// <summary>
        /// The sector modify duration.
        /// </summary>
        public const int SectorModifyDuration = 500;

        /// <summary>
        /// The spin cards show delay.
        /// </summary>
        public const int SpinCardsShowDelay = 1000;

        /// <summary>
        /// The wheel spin anim start delay after enabling the button.
        /// </summary>
        public const int WheelSpinAnimStartDelay = 2000;

        /// <summary>
        /// The max wheel sector count.
        /// </summary>
        public static int WheelSectorMaxCount = 17;

        /// <summary>
        /// The show card scale.
        /// </summary>
        public const float ShowCardScale = 2f;

        /// <summary>
        /// The delay before the card moves to the wheel.
        /// </summary>
        public const int DelayBeforeCardFly = 500;

        /// <summary>
        /// The delay before the play animation stops after the response.
        /// </summary>
        public const int WheelSpinAnimStopDelay = 3000;

        /// <summary>
        /// The crowns fly time.
        /// </summary>
        public const int TotalPrizeAnimDelay = 500;

        /// <summary>
        /// The assets tag.
        /// </summary>
        public const string AssetsTag = "macau_bonus";

        /// <summary>
        /// The bonus game holder id.
        /// </summary>
        public const string BonusGameHolderId = "holder_puppyGame";

        /// <summary>
        /// The bonus game resource path.
        /// </summary>
        public const string BonusGameResourcePath = "WheelGameModule/LucyCasinoMacau/game/scene@.object";

        /// <summary>
        /// The bonus game welcome popups resource path.
        /// </summary>
        public const string BonusGameWelcomePopupsResourcePath = "PickBonus/LucyCasinoBonusPopups/scene_start@.object";

        /// <summary>
        /// The bonus game end popups resource path.
        /// </summary>
        public const string BonusGameEndPopupsResourcePath = "PickBonus/LucyCasinoBonusPopups/scene_end@.object";

        /// <summary>
        /// The help page path.
        /// </summary>
        public const string HelpPagePath = "WheelGameModule/LucyCasinoMacau/helpPage/game/scene_infoBtn@.object";

        /// <summary>
        /// The mfe help page path.
        /// </summary>
        public const string HelpPageMfePath = "WheelGameModule/LucyCasinoMacau/helpPage/game/scene_infoBtn_mfe@.object";

        /// <summary>
        /// The card item pattern.
        /// </summary>
        public const string CardItemPattern = "item_{0}";

        /// <summary>
        /// The main state.
        /// </summary>
        public const string Main = "main";

        /// <summary>
        /// The up state.
        /// </summary>
        public const string UpState = "up";

        /// <summary>
        /// The static state.
        /// </summary>
        public const string StaticState = "static";

        /// <summary>
        /// The hide state.
        /// </summary>
        public const string HideState = "hide";

        /// <summary>
        /// The macau state.
        /// </summary>
        public const string MacauState = "macau";

        /// <summary>
        /// The bonus state.
        /// </summary>
        public const string BonusState = "bonus";

        /// <summary>
        /// The show state.
        /// </summary>
        public const string ShowState = "show";

        /// <summary>
        /// The transition state.
        /// </summary>
        public const string TransitionState = "transition";

        /// <summary>
        /// The game state.
        /// </summary>
        public const string GameState = "game";

        /// <summary>
        /// The welcome popup.
        /// </summary>
        public const string WelcomePopup = "start_popup";

        /// <summary>
        /// The end popup.
        /// </summary>
        public const string EndPopup = "end_popup";

        /// <summary>
        /// The welcome popup bonus games.
        /// </summary>
        public const string WelcomePopupBonusGames = "welcome_bonus_games";

        /// <summary>
        /// The end popup bonus games.
        /// </summary>
        public const string EndPopupBonusGames = "end_bonus_games";

        /// <summary>
        /// The popup start button.
        /// </summary>
        public const string PopupStartButton = "btn_start";

        /// <summary>
        /// The wheel item id.
        /// </summary>
        public const string WheelItemId = "wheel";

        /// <summary>
        /// The wheel item id pattern.
        /// </summary>
        public const string WheelItemIdPattern = "wheel_{0}";

        /// <summary>
        /// The sector item pattern.
        /// </summary>
        public const string SectorItemPattern = "sector_{0}";

        /// <summary>
        /// The wheel text pattern.
        /// </summary>
        public const string WheelTxtPattern = "wheel_txt_{0}";

        /// <summary>
        /// The sector text pattern.
        /// </summary>
        public const string SectorTxtPattern = "sector_{0}_txt";

        /// <summary>
        /// The container sector pattern.
        /// </summary>
        public const string ContainerSectorPattern = "container_sector_{0}";

        /// <summary>
        /// The wheel spins text pattern.
        /// </summary>
        public const string WheelSpinsTextPattern = @"wheel_txt_{0}/spins_txt";

        #region States && ItemIds

        /// <summary>
        /// The card shuffle anim id.
        /// </summary>
        public const string CardShuffleAnimId = "card_shuffle_anim";

        /// <summary>
        /// The card show pin center.
        /// </summary>
        public const string CardShowPinCenter = "card_pin_center";

        /// <summary>
        /// The card place pin pattern.
        /// </summary>
        public const string CardPlacePinPattern = "pin_items_{0}";

        /// <summary>
        /// The card trail anim id.
        /// </summary>
        public const string CardTrailAnimId = "card_trail_anim";

        /// <summary>
        /// The card fly anim state id.
        /// </summary>
        public const string CardFlyAnimId = "card_fly_anim";

        /// <summary>
        /// The play state.
        /// </summary>
        public const string PlayState = "play";

        /// <summary>
        /// The wheel modify anim id.
        /// </summary>
        public const string WheelModifyAnimId = "wheel_anim";

        /// <summary>
        /// The wheel ready for spin anim id.
        /// </summary>
        public const string WheelReadyForSpinAnimId = "wheel_spin";

        /// <summary>
        /// The logo anim id.
        /// </summary>
        public const string LogoAnimId = "logo_anim";

        /// <summary>
        /// The pointer id.
        /// </summary>
        public const string PointerId = "pointer";

        /// <summary>
        /// The wheel spin anim id.
        /// </summary>
        public const string WheelSpinAnimId = "whell_spin_anim";

        /// <summary>
        /// The anim state.
        /// </summary>
        public const string AnimState = "anim";

        /// <summary>
        /// The spin counter id.
        /// </summary>
        public const string SpinCounterId = "wheel_btn";

        /// <summary>
        /// The spin intro state.
        /// </summary>
        public const string SpinIntroState = "spin_intro";

        /// <summary>
        /// The spin state.
        /// </summary>
        public const string SpinState = "spin";

        /// <summary>
        /// The show spin state.
        /// </summary>
        public const string SpinShowState = "spin_show";

        /// <summary>
        /// The hide spin state.
        /// </summary>
        public const string SpinHideState = "spin_hide";

        /// <summary>
        /// The show multiplier box state.
        /// </summary>
        public const string ShowMultiplierState = "show_multiplayer";

        /// <summary>
        /// The hide multiplier box state.
        /// </summary>
        public const string HideMultiplierState = "hide_multiplayer";

        /// <summary>
        /// The multiplier glow pattern.
        /// </summary>
        public const string MultiplierGlowPattern = "multiplier_glow_{0}";

        /// <summary>
        /// The multiplier glow pin pattern.
        /// </summary>
        public const string MultiplierGlowPinPattern = "multiplier_glow_pin{0}";

        /// <summary>
        /// The bet text id.
        /// </summary>
        public const string BetTextId = "average_bet";

        /// <summary>
        /// The multiplier text id.
        /// </summary>
        public const string MultiplierTextId = "multiplier_txt";

        /// <summary>
        /// The total prize text id.
        /// </summary>
        public const string TotalPrizeTextId = "total_prize_txt";

        /// <summary>
        /// The bet title id.
        /// </summary>
        public const string BetTitleId = "average_bet_txt";

        /// <summary>
        /// The mfe bonus state.
        /// </summary>
        public const string MfeBonusState = "mfe_bonus";

        /// <summary>
        /// The regular bonus state.
        /// </summary>
        public const string RegularBonusState = "regular_bonus";

        /// <summary>
        /// The coins multiplier type.
        /// </summary>
        public const string CoinsMultiplierType = "COINS_MULTIPLIER";

        /// <summary>
        /// The extra picks type.
        /// </summary>
        public const string ExtraPicksType = "EXTRA_PICKS";

        /// <summary>
        /// The end popup total prize text id.
        /// </summary>
        public const string EndPopupTotalPrizeTextId = "txt_totalWin";

        /// <summary>
        /// The end popup button.
        /// </summary>
        public const string EndPopupButton = "btn_backToGame";

        /// <summary>
        /// The formula id.
        /// </summary>
        public const string FormulaId = "total_prize";

        /// <summary>
        /// The end popup bg sound.
        /// </summary>
        public const string EndPopupBgSound = "sound_bg_amazing";

        /// <summary>
        /// The bet state.
        /// </summary>
        public const string BetState = "bet";

        /// <summary>
        /// The average bet state.
        /// </summary>
        public const string AverageBetState = "average_bet";

        /// <summary>
        /// The info button.
        /// </summary>
        public const string InfoButton = "btn_moreInfo";

        /// <summary>
        /// The input id for the info button.
        /// </summary>
        public const int InfoButtonInputId = 21;

        /// <summary>
        /// The help page id.
        /// </summary>
        public const string HelpPageId = "help_page";

        /// <summary>
        /// The help page assets tag.
        /// </summary>
        public const string HelpPageAssetsTag = "macau_bonus_help_page";

        /// <summary>
        /// The end popup formula id.
        /// </summary>
        public const string EndPopupFormulaId = "formula_txt";

        /// <summary>
        /// The end popup formula pattern.
        /// </summary>
        public const string EndPopupFormulaPattern = "{0} x {1} = {2}";

        /// <summary>
        /// The formula element (multiplayer box) id.
        /// </summary>
        public const string MultiplierAnimId = "multiplier_box_anim";

        /// <summary>
        /// The total prize element (crown box) id.
        /// </summary>
        public const string TotalPrizeAnimId = "total_prize_box_anim";

        /// <summary>
        /// The bonus mania welcome popup item.
        /// </summary>
        public const string BonusManiaWelcome = "welcome_bonus_mfe";

        /// <summary>
        /// The bonus mania end popup item.
        /// </summary>
        public const string BonusManiaEnd = "end_bonus_mfe";

        /// <summary>
        /// The bonus mania state.
        /// </summary>
        public const string BonusManiaState = "bonus_mania";

        /// <summary>
        /// The back to game mfe.
        /// </summary>
        public const string BackToGameMfe = "mfe_btn";

        /// <summary>
        /// The back to game mfe state.
        /// </summary>
        public const string BackToGameMfeState = "mfe";

        #region SoundItemIds

        /// <summary>
        /// The bg sound item id.
        /// </summary>
        public const string BgSoundId = "sounds/sound_bg";

        /// <summary>
        /// The pick card sound item id.
        /// </summary>
        public const string PickCardSoundId = "sounds/pick_card";

        /// <summary>
        /// The prize reveal sound item id.
        /// </summary>
        public const string PrizeRevealSoundId = "sounds/prize_reveal";

        /// <summary>
        /// The wheel modifying sound item id.
        /// </summary>
        public const string WheelModifyingSoundId = "sounds/slice_added_to_wheel";

        /// <summary>
        /// The start spin sound item id.
        /// </summary>
        public const string StartSpinSoundId = "sounds/start_spin";

        /// <summary>
        /// The two more spins won sound item id.
        /// </summary>
        public const string TwoMoreSpinsWonSoundId = "sounds/two_more_spins_won";

        /// <summary>
        /// The wheel spinning sound item id.
        /// </summary>
        public const string WheelSpinningSoundId = "sounds/wheel_spin_loop";

        /// <summary>
        /// The wheel prize reveal sound item id.
        /// </summary>
        public const string WheelPrizeRevealSoundId = "sounds/wheel_prize_reveal";

        /// <summary>
        /// The remove bad slice sound item id.
        /// </summary>
        public const string RemoveBedSliceSoundId = "sounds/remove_bad_slice";

        /// <summary>
        /// The cards flip back sound item id.
        /// </summary>
        public const string CardsFlipBackSoundId = "sounds/cards_flip_back";

        /// <summary>
        /// The cards flip to spin sound item id.
        /// </summary>
        public const string CardsFlipToSpinSoundId = "sounds/cards_flip_to_spin";

        /// <summary>
        /// The worst and best slice lights sound item id.
        /// </summary>
        public const string WorstAndBestSliceLightsSoundId = "sounds/worst_and_best_slice_lights";

        /// <summary>
        /// The update all multipliers sound item id.
        /// </summary>
        public const string UpdateAllMultipliersSoundId = "sounds/update_all_multipliers";

        /// <summary>
        /// The double all cards lights sound item id.
        /// </summary>
        public const string DoubleAllCardsSoundId = "sounds/double_all_cards_lights";

        /// <summary>
        /// The card lands back to deck sound item id.
        /// </summary>
        public const string CardsLandsBackToDeckSoundId = "sounds/card_lands_back_to_deck";

        /// <summary>
        /// The update one multiplier sound item id.
        /// </summary>
        public const string UpdateOneMultiplierSoundId = "sounds/update_one_multiplier";

        /// <summary>
        /// The duplicate best slice sound item id.
        /// </summary>
        public const string DuplicateBestSliceSoundId = "sounds/duplicate_best_slice";

        /// <summary>
        /// The card flies to wheel sound item id.
        /// </summary>
        public const string CardFliesToWheelSoundId = "sounds/card_flies_to_wheel";

        /// <summary>
        /// The card reveal sound item id.
        /// </summary>
        public const string CardRevealSoundId = "sounds/card_reveal";

        /// <summary>
        /// The card showing flip sound item id.
        /// </summary>
        public const string CardShowingFlipSoundId = "sounds/card_showing_flip";

        #endregion

        #endregion

        #region Resource Providers

        /// <summary>
        /// The bonus resource paths.
        /// </summary>
        public static readonly string[] BonusResourcePaths = {
                BonusGameResourcePath,
                BonusGameWelcomePopupsResourcePath,
                BonusGameEndPopupsResourcePath
        };

        #endregion

        #region Mappings

        /// <summary>
        /// Maps the SectorWheelRotationAnimations factories to it's id's.
        /// </summary>
        public static Dictionary<string, ISectorWheelRotationAnimationFactory> SectorWheelRotationAnimationProvider {
            // The getter builds a new dictionary and new factories on every read. Changes made to
            // a returned dictionary are not kept, so callers that need a stable instance should
            // cache the result themselves. Each read also picks up the current value of the
            // mutable static WheelSectorMaxCount for the base spin animation, so a change to that
            // field affects only dictionaries built afterwards.
            get {
                var dic = Enumerable.Range(1, 17)
                    .ToDictionary(
                        sectorsCount => string.Format(WheelItemIdPattern, sectorsCount),
                        sectorsCount => (ISectorWheelRotationAnimationFactory)new SectorWheelRotationAnimationFactory(
                                            WheelItemId,
                                            sectorsCount,
                                            true,
                                            4000f,
                                            2000f,
                                            .36f,
                                            3f,
                                            2f,
                                            10f,
                                            false,
                                            60f / sectorsCount,
                                            5f / sectorsCount,
                                            false));

                    //Base animation
                    dic.Add(WheelSpinAnimId, new SectorWheelRotationAnimationFactory(
                                                WheelSpinAnimId,
                                                WheelSectorMaxCount,
                                                false,
                                                4000f,
                                                2000f,
                                                .36f,
                                                3f,
                                                2f,
                                                10f,
                                                false,
                                                0f,
                                                0f,
                                                false));
                // The returned dictionary holds 18 entries: the 17 sized wheel factories plus the
                // base spin animation.
                return dic;
            }
        }
        #endregion
        /// <summary>
        /// The modification response map.
        /// </summary>
        public static readonly Dictionary<string, MacauBonusCardModification> ModificationResponseMap = new Dictionary<string, MacauBonusCardModification> {
            { "END_GAME", MacauBonusCardModification.Spin },
            { "DUPLICATE_BEST", MacauBonusCardModification.DuplicateBest },
            { "NEW_SLICE", MacauBonusCardModification.NewSlice },
            { "REMOVE_BAD", MacauBonusCardModification.RemoveBad },
            { "BEST_SLICE_MULTIPLIED", MacauBonusCardModification.BestSliceMultiplied },
            { "DOUBLE_ALL_CREDITS", MacauBonusCardModification.DoubleAllCredits },
            { "PLUS_SPINS", MacauBonusCardModification.PlusTwoSpins },
            { "WORST_SLICE_MULTIPLIED", MacauBonusCardModification.WorstSliceMultiplied }
        };

        /// <summary>
        /// The wheel reward response map.
        /// </summary>
        public static readonly Dictionary<string, WheelRewardType> WheelRewardResponseMap = new Dictionary<string, WheelRewardType> {
            { CoinsMultiplierType, WheelRewardType.CoinsMultiplier },
            { ExtraPicksType, WheelRewardType.ExtraPicks }
        };

        /// <summary>
        /// The modification card state map.
        /// </summary>
        public static readonly Dictionary<MacauBonusCardModification, string> ModificationCardStateMap = new Dictionary<MacauBonusCardModification, string> {
            { MacauBonusCardModification.None, UpState },
            { MacauBonusCardModification.Spin, "spin" },
            { MacauBonusCardModification.DuplicateBest, "duplicate_best_slice" },
            { MacauBonusCardModification.NewSlice, "new_slice" },
            { MacauBonusCardModification.RemoveBad, "remove_bad_slice" },
            { MacauBonusCardModification.BestSliceMultiplied, "best_slice" },
            { MacauBonusCardModification.DoubleAllCredits, "all_credits" },
            { MacauBonusCardModification.PlusTwoSpins, "spins_slice" },
            { MacauBonusCardModification.WorstSliceMultiplied, "worst_slice" }
        };

        /// <summary>
        /// The sector state map.
        /// </summary>
        public static readonly Dictionary<WheelRewardType, string> SectorStateMap = new Dictionary<WheelRewardType, string> {
            { WheelRewardType.None, DefaultState },
            { WheelRewardType.ExtraPicks, "spins_slice_wheel_static" },
            { WheelRewardType.CoinsMultiplier, "worst_slice" }
        };

        /// <summary>
        /// The sector text pattern map.
        /// </summary>
        public static Dictionary<WheelRewardType, string> SectorTextPatternMap = new Dictionary<WheelRewardType, string> {
            { WheelRewardType.None, string.Empty },
            { WheelRewardType.CoinsMultiplier, "X{0}" },
            { WheelRewardType.ExtraPicks, "+{0}" }
        };
        #endregion

        /// <summary>
        /// The resource id mapping.
        /// </summary>
        public static readonly Dictionary<string, ObjectPath> ResourceIdMapping = new Dictionary<string, ObjectPath> {
            { Main, new ObjectPath(BonusGameResourcePath, Main) },
            { CardItemPattern.Replace("{0}", "[0..19]"), new ObjectPath(BonusGameResourcePath, CardItemPattern.Replace("{0}", "[0..19]")) },
            { SectorItemPattern.Replace("{0}", "[0..16]"), new ObjectPath(BonusGameResourcePath, SectorItemPattern.Replace("{0}", "[0..16]")) },
            { SectorTxtPattern.Replace("{0}", "[0..16]"), new ObjectPath(BonusGameResourcePath, SectorTxtPattern.Replace("{0}", "[0..16]")) },
            { WheelTxtPattern.Replace("{0}", "[0..16]"), new ObjectPath(BonusGameResourcePath, WheelTxtPattern.Replace("{0}", "[0..16]")) },
            { ContainerSectorPattern.Replace("{0}", "[0..16]"), new ObjectPath(BonusGameResourcePath, ContainerSectorPattern.Replace("{0}", "[0..16]")) },
            { MultiplierGlowPattern.Replace("{0}", "[0..16]"), new ObjectPath(BonusGameResourcePath, MultiplierGlowPattern.Replace("{0}", "[0..16]")) },
            { string.Format(WheelSpinsTextPattern, "[0..16]"), new ObjectPath(BonusGameResourcePath, string.Format(WheelSpinsTextPattern, "[0..16]"))},
            { MultiplierGlowPinPattern.Replace("{0}", "[0..16]"),  new ObjectPath(BonusGameResourcePath, WheelTxtPattern.Replace("{0}", "[0..16]")+"/"+MultiplierGlowPinPattern.Replace("{0}", ""))},
            { WelcomePopup, new ObjectPath(BonusGameWelcomePopupsResourcePath, WelcomePopup)  },
            { WelcomePopupBonusGames, new ObjectPath(BonusGameWelcomePopupsResourcePath, "bonus_games") },
            { PopupStartButton, new ObjectPath(BonusGameWelcomePopupsResourcePath, PopupStartButton) },
            { CardShuffleAnimId, new ObjectPath(BonusGameResourcePath, CardShuffleAnimId) },
            { WheelItemId, new ObjectPath(BonusGameResourcePath, WheelItemId) },
            { CardTrailAnimId, new ObjectPath(BonusGameResourcePath, CardTrailAnimId) },
            { CardFlyAnimId, new ObjectPath(BonusGameResourcePath, CardFlyAnimId) },
            { WheelModifyAnimId, new ObjectPath(BonusGameResourcePath, WheelModifyAnimId) },
            { WheelReadyForSpinAnimId, new ObjectPath(BonusGameResourcePath, WheelReadyForSpinAnimId) },
            { LogoAnimId, new ObjectPath(BonusGameResourcePath, LogoAnimId) },
            { PointerId, new ObjectPath(BonusGameResourcePath, PointerId) },
            { WheelSpinAnimId, new ObjectPath(BonusGameResourcePath, WheelSpinAnimId) },
            { CardShowPinCenter, new ObjectPath(BonusGameResourcePath, CardShowPinCenter) },
            { CardPlacePinPattern.Replace("{0}", "[0..19]"), new ObjectPath(BonusGameResourcePath, CardPlacePinPattern.Replace("{0}", "[0..19]")) },
            { BgSoundId, new ObjectPath(BonusGameResourcePath, BgSoundId) },
            { PickCardSoundId, new ObjectPath(BonusGameResourcePath, PickCardSoundId) },
            { PrizeRevealSoundId, new ObjectPath(BonusGameResourcePath, PrizeRevealSoundId) },
            { WheelModifyingSoundId, new ObjectPath(BonusGameResourcePath, WheelModifyingSoundId) },
            { StartSpinSoundId, new ObjectPath(BonusGameResourcePath, StartSpinSoundId) },
            { TwoMoreSpinsWonSoundId, new ObjectPath(BonusGameResourcePath, TwoMoreSpinsWonSoundId) },
            { WheelSpinningSoundId, new ObjectPath(BonusGameResourcePath, WheelSpinningSoundId) },
            { SpinCounterId, new ObjectPath(BonusGameResourcePath, SpinCounterId) },
            { BetTextId, new ObjectPath(BonusGameResourcePath, BetTextId) },
            { MultiplierTextId, new ObjectPath(BonusGameResourcePath, MultiplierTextId) },
            { TotalPrizeTextId, new ObjectPath(BonusGameResourcePath, TotalPrizeTextId) },
            { BetTitleId, new ObjectPath(BonusGameResourcePath, BetTitleId) },
            { EndPopup, new ObjectPath(BonusGameEndPopupsResourcePath, EndPopup) },
            { EndPopupTotalPrizeTextId, new ObjectPath(BonusGameEndPopupsResourcePath, EndPopupTotalPrizeTextId) },
            { EndPopupButton, new ObjectPath(BonusGameEndPopupsResourcePath, EndPopupButton) },
            { EndPopupBgSound, new ObjectPath(BonusGameEndPopupsResourcePath, EndPopupBgSound) },
            { FormulaId, new ObjectPath(BonusGameEndPopupsResourcePath, FormulaId) },
            { EndPopupBonusGames, new ObjectPath(BonusGameEndPopupsResourcePath, "bonus_games") },
            { InfoButton, new ObjectPath(BonusGameResourcePath, InfoButton) },
            { EndPopupFormulaId, new ObjectPath(BonusGameEndPopupsResourcePath, EndPopupFormulaId) },
            { MultiplierAnimId, new ObjectPath(BonusGameResourcePath, MultiplierAnimId) },
            { TotalPrizeAnimId, new ObjectPath(BonusGameResourcePath, TotalPrizeAnimId) },
            { WheelPrizeRevealSoundId, new ObjectPath(BonusGameResourcePath, WheelPrizeRevealSoundId) },
            { RemoveBedSliceSoundId, new ObjectPath(BonusGameResourcePath, RemoveBedSliceSoundId) },
            { CardsFlipBackSoundId, new ObjectPath(BonusGameResourcePath, CardsFlipBackSoundId) },
            { CardsFlipToSpinSoundId, new ObjectPath(BonusGameResourcePath, CardsFlipToSpinSoundId) },
            { WorstAndBestSliceLightsSoundId, new ObjectPath(BonusGameResourcePath, WorstAndBestSliceLightsSoundId) },
            { UpdateAllMultipliersSoundId, new ObjectPath(BonusGameResourcePath, UpdateAllMultipliersSoundId) },
            { DoubleAllCardsSoundId, new ObjectPath(BonusGameResourcePath, DoubleAllCardsSoundId) },
            { CardsLandsBackToDeckSoundId, new ObjectPath(BonusGameResourcePath, CardsLandsBackToDeckSoundId) },
            { UpdateOneMultiplierSoundId, new ObjectPath(BonusGameResourcePath, UpdateOneMultiplierSoundId) },
            { DuplicateBestSliceSoundId, new ObjectPath(BonusGameResourcePath, DuplicateBestSliceSoundId) },
            { CardFliesToWheelSoundId, new ObjectPath(BonusGameResourcePath, CardFliesToWheelSoundId) },
            { CardRevealSoundId, new ObjectPath(BonusGameResourcePath, CardRevealSoundId) },
            { CardShowingFlipSoundId, new ObjectPath(BonusGameResourcePath, CardShowingFlipSoundId) },
            { BonusManiaWelcome, new ObjectPath(BonusGameWelcomePopupsResourcePath, "bonus_mfe") },
            { BonusManiaEnd, new ObjectPath(BonusGameEndPopupsResourcePath, "bonus_mfe") },
            { BackToGameMfe, new ObjectPath(BonusGameEndPopupsResourcePath, BackToGameMfe)  },
        };
    }

}
