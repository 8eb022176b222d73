/*
 * Supplies the fixed configuration of the multi-wheel bonus: the counts, the numeric result codes
 * shared with the input processor, the scene object ids, and the resource scenes those ids live
 * in. ResourceIdMapping ties each logical id to an ObjectPath made of one of the three scene
 * resources and an object name. Repeated objects get a single entry whose id carries a bracketed
 * index range. SectorWheelRotationAnimationProvider builds one rotation animation factory per
 * inner wheel from the same wheel pattern and counts. Static fields here only read constants, so
 * their initialization order does not matter.
 */
using System.Collections.Generic;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Implementation.ActionFactories;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;

namespace BRITEVEX.FancyWheelsBonus.BonusGameContainer
{
    /// <summary>
    /// Holds only static members; nothing here is meant to be instantiated or changed at run time.
    /// </summary>
    public class FancyWheelsConstants
    {
        /// <summary>
        /// Lists the three scene resources the bonus uses; every ObjectPath in ResourceIdMapping
        /// points into one of these three paths. Const fields are compile-time values, so naming
        /// them before their declarations is fine.
        /// </summary>
        public static string[] BonusResourcePaths =
        {
            ResourcePath,
            StartPopupResourcePath,
            EndPopupResourcePath
        };

        /// <summary>
        /// Numeric ids for the three item groups: choice items, the mystery choice and the wheel
        /// multipliers.
        /// </summary>
        public const int ChoiceItemsGroupId = 0;
        public const int MysteryChoiceItemGroupId = 1;
        public const int WheelMultipliersItemsGroupId = 2;

        /// <summary>
        /// These counts drive the generated range keys below and the loop that builds the rotation
        /// factories. With WheelsAmount 10, the wheel keys cover indices 0 to 9.
        /// </summary>
        public const int WheelsAmount = 10;
        public const int WheelSectorAmount = 8;
        public const int ChoiceItemsAmount = 5;
        public const int MysteryWheelCountsAmount = 10;
        public const int MysteryMultipliersAmount = 14;

        /// <summary>
        /// Result codes put into UserActionResult by the input processor. Choice items return their
        /// index, 0 to ChoiceItemsAmount - 1 (0 to 4), and cancellation returns -1. So 9, 99 and
        /// 999 never collide with an item index.
        /// </summary>
        public const int UserChooseForWheel = 9;
        public const int AutoChoose = 99;
        public const int AutoSpin = 999;
        /// <summary>
        /// Milliseconds, passed to Task.Delay. Without a click, the spin button is chosen
        /// automatically after 5 seconds.
        /// </summary>
        public const int DelayForAutoSpin = 5000;

        public const string NumberOfWheelsReward = "numberOfWheels";
        public const string BaseMultiplierReward = "baseMultiplier";

        /// <summary>
        /// All three paths share one folder and differ only in the scene name; ResourceIdMapping
        /// decides which of them holds a given id.
        /// </summary>
        public const string ResourcePath = "MultiWheel/FancyWheels/game/scene@.object";
        public const string StartPopupResourcePath = "MultiWheel/FancyWheels/game/scene_start@.object";
        public const string EndPopupResourcePath = "MultiWheel/FancyWheels/game/scene_end@.object";

        public const string BackToGameButtonId = "btn_backToGame";

        public const string WinAnimState = "winAnim";
        public const string TotalMultiplierToMultiplierState = "fly_toMultiplier";

        public const string GrowthState = "growth";

        #region ids

        public const string StartPopupId = "start_popup";
        public const string EndPopupId = "end_popup";

        public const string StartBtnId = "btn_start";

        public const string RootControlId = "main_mc";

        public const string ButtonSpin = "btn_spin";

        #region popup

        /// <summary>
        /// Both ids are mapped to the start popup resource in ResourceIdMapping, not to the main
        /// scene.
        /// </summary>
        public const string StartPopupAverageBetValueId = "count_bet";

        public const string StartPopupAverageBetLabelId = "average_bet_label_start";

        public const string BetState = "bet";
        public const string AverageBetState = "average_bet";
        public const string DisableOnState = "disable_on";
        public const string DisableOffState = "disable_off";

        public const string BigHideState = "bigHide";
        public const string BigStaticState = "big_static";

        public const string DownSilentState = "down_silent";

        #endregion

        #region average bet animation

        /// <summary>
        /// Mapped into the main scene under an object name equal to the id itself.
        /// </summary>
        public const string AverageBetLabelId = "average_bet_label";
        public const string AverageBetValueId = "average_bet";
        public const string AverageBetFlyValueId = "average_betFly";

        public const string AverageActiveBetId = "average_activeBet";

        #endregion

        #region bonus mania

        /// <summary>
        /// Three keys below each map to an object that is itself named "bonus_mania", one in each
        /// of the three scenes. The key, not the object name, tells them apart.
        /// </summary>
        public const string MfeLabelId = "bonus_mania";
        public const string MfeLabelStartPopup = "StartPopupBonusManiaId";
        public const string MfeLabelEndPopup = "EndPopupBonusManiaId";
        public const string MfeLabelHelpPopup = "HelpPageBonusManiaId";

        #endregion

        #region

        /// <summary>
        /// Mapped to the end popup resource, where the object carries the same name.
        /// </summary>
        public const string EndDialogButtonText = "btn_text";

        #endregion

        #region Multipliers

        public const string FlyFromWheelToPrizesState = "fly_toPrizes";
        public const string FlyFromPrizesToTotalWinState = "fly_toTotalWin";
        public const string PrizesContainerId = "prizes";

        public const string TxtPrizesId = "txt_prizes";
        public const string TxtFlyPrizesId = "txt_flyPrizes";
        public const string TxtFlyTotalPrizesId = "txt_prizesFlyTotal";
        public const string TxtTop = "txtTop";
        public const string TxtBottom = "txtBottom";

        public const string TotalWinValueId = "total_win";

        public const string AdditionalPanelId = "additionalPanel";

        public const string MysteryMultiplierId = "mysteryMultiplier";
        public const string MysteryWheelCountId = "mysteryWheelCount";

        /// <summary>
        /// The {0} slot takes either one index, such as mysteryMultiplier_3, or bracketed range
        /// text when ResourceIdMapping builds a single key for the whole series.
        /// </summary>
        public const string MysteryMultiplierPattern = "mysteryMultiplier_{0}";
        public const string MysteryWheelCounterPattern = "counter_{0}";

        public const string MysteryMultiplierEndId = "mysteryMultiplier_end";
        public const string MysteryWheelCounterEndId = "counter_end";
        public const string TotalMultiplierId = "total_multiplier";

        public const string WheelRemainingId = "wheelRemaining";
        public const string LabelWheelRemaining = "txt_wheelRemaining";

        public const string WheelPinCenterId = "wheelPinCenter";

        public const string WinSectorAnimId = "winSector";

        #endregion

        #region patterns

        /// <summary>
        /// Each pattern takes the wheel index; in ResourceIdMapping the slot is filled with range
        /// text such as [0..9].
        /// </summary>
        public const string SpinButtonPattern = "spinBtn_{0}";
        public const string WheelHolderPattern = "wheel_{0}";
        public const string InnerWheelPattern = "inner_wheel_{0}";
        /// <summary>
        /// Takes both the wheel and the segment index. The eight patterns after it fix the segment
        /// number and leave only the wheel slot, so ResourceIdMapping can use one range key per
        /// segment.
        /// </summary>
        public const string WheelSegmentPattern = "wheel_{0}_segment_{1}";
        public const string WheelSegment0Pattern = "wheel_{0}_segment_0";
        public const string WheelSegment1Pattern = "wheel_{0}_segment_1";
        public const string WheelSegment2Pattern = "wheel_{0}_segment_2";
        public const string WheelSegment3Pattern = "wheel_{0}_segment_3";
        public const string WheelSegment4Pattern = "wheel_{0}_segment_4";
        public const string WheelSegment5Pattern = "wheel_{0}_segment_5";
        public const string WheelSegment6Pattern = "wheel_{0}_segment_6";
        public const string WheelSegment7Pattern = "wheel_{0}_segment_7";
        /// <summary>
        /// ResourceIdMapping fills these two patterns with WheelsAmount - 7, giving the ranges
        /// wheelCount_[0..3] and selectMultiplier_[0..3], so only four entries are mapped.
        /// </summary>
        public const string WheelCountPattern = "wheelCount_{0}";
        public const string SelectMultiplierPattern = "selectMultiplier_{0}";

        #endregion     


        #region sound

        /// <summary>
        /// Both sounds are also mapped as objects in the main scene.
        /// </summary>
        public const string BgSound = "sound_wheelBg";
        public const string WheelSpinningSound = "sound_wheelSpining";

        #endregion

        #endregion

        /// <summary>
        /// Maps each logical id to its scene resource and object name. The collection initializer
        /// calls Add, so a duplicate key throws while the type initializes and makes every member
        /// of this class unusable. Range entries use the same text for key and object name. For
        /// example, MysteryMultipliersAmount 14 gives mysteryMultiplier_[0..13], and WheelsAmount
        /// 10 with WheelSegment3Pattern gives wheel_[0..9]_segment_3. There are eight segment
        /// entries written out by hand, matching WheelSectorAmount 8. A change to that count is not
        /// reflected in them automatically.
        /// </summary>
        public static Dictionary<string, ObjectPath> ResourceIdMapping = new Dictionary<string, ObjectPath>
        {
            { StartPopupId, new ObjectPath(StartPopupResourcePath, "start_popup")},
            { MfeLabelStartPopup, new ObjectPath(StartPopupResourcePath, "bonus_mania")},
            { EndPopupId, new ObjectPath(EndPopupResourcePath, "end_popup")},
            { MfeLabelEndPopup, new ObjectPath(EndPopupResourcePath, "bonus_mania")},
            { EndDialogButtonText, new ObjectPath(EndPopupResourcePath, "btn_text")},
            { RootControlId, new ObjectPath(ResourcePath, "main_mc")},
            { BackToGameButtonId, new ObjectPath(EndPopupResourcePath, "btn_backToGame")},
            { "txt_totalWin", new ObjectPath(EndPopupResourcePath, "txt_totalWin")},
            { StartBtnId, new ObjectPath(StartPopupResourcePath, "btn_start") },
            { StartPopupAverageBetValueId, new ObjectPath(StartPopupResourcePath, "count_bet") },
            { StartPopupAverageBetLabelId, new ObjectPath(StartPopupResourcePath, "average_bet_label_start") },

            { "helpPage", new ObjectPath(ResourcePath, "helpPage") },
            { "btn_moreInfo", new ObjectPath(ResourcePath, "btn_moreInfo") },
            { "btn_close", new ObjectPath(ResourcePath, "btn_close") },
            { "btn_sound", new ObjectPath(ResourcePath, "btn_sound") },
            { MfeLabelHelpPopup, new ObjectPath(ResourcePath, "bonus_mania") },

            { AverageBetLabelId, new ObjectPath(ResourcePath, AverageBetLabelId) },
            { AverageBetValueId, new ObjectPath(ResourcePath, AverageBetValueId) },
            { AverageBetFlyValueId, new ObjectPath(ResourcePath, AverageBetFlyValueId) },

            { AverageActiveBetId, new ObjectPath(ResourcePath, AverageActiveBetId) },

            { PrizesContainerId, new ObjectPath(ResourcePath, PrizesContainerId) },

            { TxtPrizesId, new ObjectPath(ResourcePath, TxtPrizesId) },
            { TxtFlyPrizesId, new ObjectPath(ResourcePath, TxtFlyPrizesId) },
            { TxtFlyTotalPrizesId, new ObjectPath(ResourcePath, TxtFlyTotalPrizesId) },

            { TxtTop, new ObjectPath(ResourcePath, "txtTop") },
            { TxtBottom, new ObjectPath(ResourcePath, "txtBottom") },

            { TotalWinValueId, new ObjectPath(ResourcePath, "total_win") },

            { AdditionalPanelId, new ObjectPath(ResourcePath, AdditionalPanelId) },

            { MysteryMultiplierId, new ObjectPath(ResourcePath, MysteryMultiplierId) },
            { MysteryWheelCountId, new ObjectPath(ResourcePath, MysteryWheelCountId) },
            { MysteryMultiplierEndId, new ObjectPath(ResourcePath, MysteryMultiplierEndId) },
            { MysteryWheelCounterEndId, new ObjectPath(ResourcePath, MysteryWheelCounterEndId) },

            { TotalMultiplierId, new ObjectPath(ResourcePath, TotalMultiplierId) },

            { WheelRemainingId, new ObjectPath(ResourcePath, WheelRemainingId) },
            { LabelWheelRemaining, new ObjectPath(ResourcePath, LabelWheelRemaining) },

            { string.Format(MysteryMultiplierPattern, "[0.." + (MysteryMultipliersAmount - 1) + "]"), new ObjectPath(ResourcePath, string.Format(MysteryMultiplierPattern, "[0.." + (MysteryMultipliersAmount - 1) + "]"))},
            { string.Format(MysteryWheelCounterPattern, "[0.." + (MysteryWheelCountsAmount - 1)  + "]"), new ObjectPath(ResourcePath, string.Format(MysteryWheelCounterPattern, "[0.." + (MysteryWheelCountsAmount - 1) + "]"))},

            { WheelPinCenterId, new ObjectPath(ResourcePath, WheelPinCenterId) },

            { WinSectorAnimId, new ObjectPath(ResourcePath, WinSectorAnimId) },

            { string.Format("item_{0}", $"[0..{ChoiceItemsAmount - 1}]"), new ObjectPath(ResourcePath, string.Format("item_{0}", $"[0..{ChoiceItemsAmount - 1}]")) },

            { string.Format(WheelHolderPattern, $"[0..{WheelsAmount - 1}]"), new ObjectPath(ResourcePath, string.Format(WheelHolderPattern, $"[0..{WheelsAmount - 1}]"))},
            { string.Format(InnerWheelPattern, $"[0..{WheelsAmount - 1}]"), new ObjectPath(ResourcePath, string.Format(InnerWheelPattern, $"[0..{WheelsAmount - 1}]"))},

            { string.Format(WheelSegment0Pattern, $"[0..{WheelsAmount - 1}]"), new ObjectPath(ResourcePath, string.Format(WheelSegment0Pattern, $"[0..{WheelsAmount - 1}]"))},
            { string.Format(WheelSegment1Pattern, $"[0..{WheelsAmount - 1}]"), new ObjectPath(ResourcePath, string.Format(WheelSegment1Pattern, $"[0..{WheelsAmount - 1}]")) },
            { string.Format(WheelSegment2Pattern, $"[0..{WheelsAmount - 1}]"), new ObjectPath(ResourcePath, string.Format(WheelSegment2Pattern, $"[0..{WheelsAmount - 1}]"))},
            { string.Format(WheelSegment3Pattern, $"[0..{WheelsAmount - 1}]"), new ObjectPath(ResourcePath, string.Format(WheelSegment3Pattern, $"[0..{WheelsAmount - 1}]")) },
            { string.Format(WheelSegment4Pattern, $"[0..{WheelsAmount - 1}]"), new ObjectPath(ResourcePath, string.Format(WheelSegment4Pattern, $"[0..{WheelsAmount - 1}]"))},
            { string.Format(WheelSegment5Pattern, $"[0..{WheelsAmount - 1}]"), new ObjectPath(ResourcePath, string.Format(WheelSegment5Pattern, $"[0..{WheelsAmount - 1}]")) },
            { string.Format(WheelSegment6Pattern, $"[0..{WheelsAmount - 1}]"), new ObjectPath(ResourcePath, string.Format(WheelSegment6Pattern, $"[0..{WheelsAmount - 1}]")) },
            { string.Format(WheelSegment7Pattern, $"[0..{WheelsAmount - 1}]"), new ObjectPath(ResourcePath, string.Format(WheelSegment7Pattern, $"[0..{WheelsAmount - 1}]")) },

            { string.Format(SpinButtonPattern, $"[0..{WheelsAmount - 1}]"), new ObjectPath(ResourcePath, string.Format(SpinButtonPattern, $"[0..{WheelsAmount - 1}]")) },
            { string.Format(WheelCountPattern, $"[0..{WheelsAmount - 7}]"), new ObjectPath(ResourcePath, string.Format(WheelCountPattern, $"[0..{WheelsAmount - 7}]")) },
            { string.Format(SelectMultiplierPattern, $"[0..{WheelsAmount - 7}]"), new ObjectPath(ResourcePath, string.Format(SelectMultiplierPattern, $"[0..{WheelsAmount - 7}]")) },

            { BgSound, new ObjectPath(ResourcePath, BgSound) },
            { WheelSpinningSound, new ObjectPath(ResourcePath, WheelSpinningSound) },
        };

        /// <summary>
        /// Keyed by the inner wheel object ids inner_wheel_0 to inner_wheel_9, the same pattern
        /// that ResourceIdMapping uses for the inner wheels.
        /// </summary>
        public static readonly Dictionary<string, ISectorWheelRotationAnimationFactory> SectorWheelRotationAnimationProvider
            = CreateWheelRotationAnimationFactories();

        /// <summary>
        /// Builds one factory per wheel; each one is told the wheel has WheelSectorAmount sectors.
        /// </summary>
        private static Dictionary<string, ISectorWheelRotationAnimationFactory> CreateWheelRotationAnimationFactories()
        {
            var resultDictionary = new Dictionary<string, ISectorWheelRotationAnimationFactory>();

            // Runs WheelsAmount times, so the dictionary ends up with 10 entries with distinct
            // keys and Add never throws here.
            for (var i = 0; i < WheelsAmount; i++)
            {
                var key = string.Format(InnerWheelPattern, i);
                // Every wheel gets identical settings; only the key differs. The numeric arguments
                // are passed straight to the factory constructor.
                resultDictionary.Add(key,
                    new SectorWheelRotationAnimationFactory(
                        key,
                        WheelSectorAmount,
                        true,
                        4000,
                        2000,
                        .7f,
                        3,
                        1, 10));
            }

            return resultDictionary;
        }
    }
}
