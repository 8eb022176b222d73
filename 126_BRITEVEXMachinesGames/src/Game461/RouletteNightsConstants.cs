/*
 * Central configuration for Game461 as fixed values: icon id groups, the slot grid, the win-line
 * mapping, progressive meter settings, dice animation state names, sound ids and the topic and
 * event names used to talk to casino bonus and mini-game services. The icon arrays feed the
 * comparer groups and the SlotParams instance further down, so they are read as data once the
 * class is initialised. Static field initialisers run in textual order, so any array built from a
 * non-const static field must stay below that field. Const values such as FlyIconIndex are inlined
 * and can be used before their declaration.
 */
using ReelsEngine.MonoSlot;
using BRITEVEX.Machines.Slots.Components.Commands;
using BRITEVEX.Machines.Slots.Components.Infra.ReelsEngine;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.EventHandlingStrategies;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.NumbersDrawing;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers;
using BRITEVEX.Machines.Slots.Info;

namespace BRITEVEX.Machines.Games.Game461
{
    public static class RouletteNightsConstants
    {
        public const int GameFieldIndex = 0;
        /// <summary>
        /// Static rather than const, so readers see whatever value the field holds at the moment
        /// they read it.
        /// </summary>
        public static int FreeSpinCountStart = 5;
        public static int ScatterBaseGameStickyIconId = 16;
        public static int ScatterFreeSpinIconId = 18;
        public static int ScatterFreeSpinStickyIconId = 19;

        public static readonly int[] ScatterIconsIds = { 15, ScatterFreeSpinIconId };
        public static readonly int[] WildIconsIds = { 1 };
        /// <summary>
        /// Evaluates to {12}; FlyIconIndex is a const, so its later declaration does not matter.
        /// </summary>
        public static readonly int[] CoinIconsIds = { FlyIconIndex };
        public static readonly int[] HighIconsIds = { 2, 3, 4, 5, 6, 7 };
        public static readonly int[] MysteryIconsToReplace = { 13 };
        /// <summary>
        /// Pool of ids 1, 2 and 4 through 11; it leaves out 3 and the mystery id 13 itself.
        /// </summary>
        public static readonly int[] ReplacingIconsSource = { 1, 2, 4, 5, 6, 7, 8, 9, 10, 11 };

        public const int EnginesCount = 1;

        /// <summary>
        /// Four comparer groups, all comparing by Y then X, built from the arrays above; this
        /// initialiser must stay below them or it would capture null arrays.
        /// </summary>
        public static readonly GroupsIconComparerInfo[] IconComparerInfos =
        {
            new GroupsIconComparerInfo(ScatterIconsIds, SimpleIconComparer.CompareIconsYandX),
            new GroupsIconComparerInfo(CoinIconsIds, SimpleIconComparer.CompareIconsYandX),
            new GroupsIconComparerInfo(WildIconsIds, SimpleIconComparer.CompareIconsYandX),
            new GroupsIconComparerInfo(HighIconsIds, SimpleIconComparer.CompareIconsYandX)
        };

        /// <summary>
        /// 4 rows by 5 reels, with the wild and scatter groups declared above.
        /// </summary>
        public static readonly SlotParams SlotParams = new SlotParams(
            rows:                4,
            columns:             5,
            wildIcons:           WildIconsIds,
            scatterIcons:        ScatterIconsIds
        );

        /// <summary>
        /// A single mapping entry; the array form allows more entries to be added.
        /// </summary>
        public static readonly WinLinesMapping[] WinLinesMapping = { new WinLinesMapping(1, 80) };

        public const int IncreaseFreeSpin = 1;

        /// <summary>
        /// Same id as the only entry in WildIconsIds; changing one without the other makes them
        /// disagree.
        /// </summary>
        public const int                               WildIcon = 1;
        public const int                               ProgressiveMeterFeatureStateId = 0;
        public const int                               NumberOfProgressVoSounds = 5;
        /// <summary>
        /// Also the single entry of CoinIconsIds, so it drives the coin comparer group.
        /// </summary>
        public const int                               FlyIconIndex = 12;
        public const int                               ProgressMoveDuration = 75;
        public const string                            ProgressiveAdditionalAnimationId = "progress_bg_anim";
        public const string                            SplashProgressiveState = "win_splash";
        public const string                            ProgressiveBarFilledSoundId = "sound_progressive_bar";
        public const string                            ProgressiveBarSegmentationId = "PROGRESSIVE_FEATURE_461";
        public const int                               StickyWildIconId = 14;
        public const int                               UnstickedIconId = 17;
        /// <summary>
        /// Together with the source array below this pairs id 14 with the ids 4 through 11; id 14
        /// is also in the first TopMostVisibilityIcons group.
        /// </summary>
        public static readonly int[]                   ResponseReplacementTarget = {StickyWildIconId};
        public static readonly int[]                   ResponseReplacementSource =  {4, 5, 6, 7, 8, 9, 10, 11};

        /// <summary>
        /// The prefixes below come in white and red pairs, with suffix 0 for white and 1 for red,
        /// for both retrigger and normal dice states.
        /// </summary>
        public const string QubesAnimationsResourcePath                                               = "slot/popups/number_diceDrawing/scene.object";
        public const string WhiteRetriggerQubeAnimStatePrefix                                         = "retriggerAnim0";
        public const string RedRetriggerQubeAnimStatePrefix                                           = "retriggerAnim1";
        public const string WhiteRetriggerQubeStaticStatePrefix                                       = "retriggerStatic0";
        public const string RedRetriggerQubeStaticStatePrefix                                         = "retriggerStatic1";
        public const string WhiteQubeAnimStatePrefix                                                  = "anim0";
        public const string RedQubeAnimStatePrefix                                                    = "anim1";
        public const string WhiteQubeStaticStatePrefix                                                = "static0";
        public const string RedQubeStaticStatePrefix                                                  = "static1";
        public const string QubeAnimationRernerTargetParentId                                         = "rt_splash";
        public const string QubeAnimationRernerTargetId                                               = "render_splash";
        /// <summary>
        /// Built once when the class is initialised and shared by every reader, so its content is
        /// the same for all of them.
        /// </summary>
        public static readonly NumbersDrawingFeatureDataBuilderConfig ScatterAnimationsFeatureDataBuiulderConfig = 
            new NumbersDrawingFeatureDataBuilderConfig(new int[1], "Silver", "Gold", false);
        
        public const string SoundGirlRetrigger = "sound_retrigger";
        public const string SoundGirlRetriggerExtraSpinWild = "sound_extra_spin_wild";

        public const string RetriggerAnimationFeatureId = "RetriggerAnimationFeature";
        public const string RetriggerAnimSetId = "Retrigger Anim Set";

        /// <summary>
        /// Two Y-then-X groups, {0, 14, 18, 19} and {15, 16}; id 0 is listed as an icon here and
        /// nowhere else in this class, and the group reads ScatterFreeSpinIconId and
        /// ScatterFreeSpinStickyIconId, so it must stay below them.
        /// </summary>
        public static GroupsIconComparerInfo[] TopMostVisibilityIcons = {
            new GroupsIconComparerInfo(new[] {0, StickyWildIconId, ScatterFreeSpinIconId, ScatterFreeSpinStickyIconId}, SimpleIconComparer.CompareIconsYandX),
            new GroupsIconComparerInfo(new[] {15, ScatterBaseGameStickyIconId}, SimpleIconComparer.CompareIconsYandX)
        };

        public const string StartSlotAnimationComponentTopic                                       = "StartSlotAnimationComponent";
        public const string CasinoBonusViewTopic                                                   = "BRITEVEX.CasinoBonusView";
        public const string MachinesSlotActivitiesTopic                                            = "BRITEVEX.Machines:SlotActivities";
        public const string MiniGameTopic                                                          = "BRITEVEX.MiniGameService";
        public const string CasinoBonusBLTopic                                                     = "BRITEVEX.CasinoBonusBL";

        public const string TryToRestoreCasinoBonusEvent                                           = "TryToRestoreCasinoBonusEvent";
        public const string InitBonusViewResourceCompleteEvent                                     = "InitBonusViewResourceComplete";
        /// <summary>
        /// Listeners match on the string value "CloseSicBo", not on the constant's name.
        /// </summary>
        public const string CloseCasinoBonusEvent                                                  = "CloseSicBo";
        public const string AutoShowCasinoBonusStartEvent                                          = "AutoShowCasinoBonusStart";
    }
}
