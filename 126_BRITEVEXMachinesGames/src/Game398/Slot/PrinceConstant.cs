/*
 * Holds the fixed ids, state names, timer and sound ids, layout numbers and icon groupings that
 * the game's components and feature sets read, so the game setup draws from one place.
 * SlotComponents398 passes FlyIcons, FlyFreeSpinModes and RoamingWildMultipliersMap into the fly,
 * sticky and roaming feature sets. It hands JackpotIds together with IndicatorsName to the jackpot
 * indicator, and gives IconComparerInfos to both icon render components. The class has no instance
 * state: every field is const or static.
 */
namespace BRITEVEX.Machines.Games.Game398.Slot
{
    public class PrinceConstant
    {
        public PrinceConstant()
        {
            return;
        }
        
        /// <summary>
        /// The pattern strings here carry {0} and {1} placeholders, and one carries only {0}. When
        /// filled with string.Format, every placeholder needs an argument, or a FormatException is
        /// thrown.
        /// </summary>
        public const string FlyPositionPattern = "fly_reel_{0}_line_{1}";
        public const string LogoSoundId = "sound_logo";
        public const string LogoAnimSetId = "LogoAnim Set";
        public const string HolderFeatureFlyId = "holder_feature_fly";
        public const string StartMultiplierState = "start_multiplier";
        public const string ChangeIconsSetId = "ChangeIcons Set";
        public const int ReplaceFlyIconId = 13;
        public const int MinMultiplerForShow = 2;
        public const int LastValidReelPosition = 0;
        public static readonly int[] FlyFreeSpinModes = new int[]{ -1, 0 };
        public const int MovingIconTriggerId = 0;
        public const string HolderFeatureRoamingWildId = "holder_feature_roaming";
        public const string MergeMultiplierSetId = "MergeMultiplier Set";
        public const string TimerWaitMergeAnimId = "timer_wait_merge_anim";
        public const string MergeAnimPositionPattern = "merge_anim_reel_{0}_line_{1}";
        public const string LeafAnimPositionPattern = "leaf_anim_reel_{0}_line_{1}";
        public const string FadeOutAnimPattern = "fade_out_anim_{0}";
        public const int DelayForWaitHideFeatureAnim = 120;
        public const int DelayForWaitEnableBottonAfterFeatureAnim = 350;
        public const int DelayForAfterLastFeatureAnim = 2000;
        public const int DelayForFinishFeatureAnim = 1000;
        public const int SlipXForOutOfReel = 300;
        public const string JumpState = "jump";
        public const string JumpMultiplierState = "jump_multiplier";
        public const string StaticMultiplierState = "static_multiplier";
        public const string TimerWaitMoveId = "timer_wait_move";
        public const string TimerMoveId = "timer_move";
        public const string RoamingWithMultiplierSoundId = "roaming_with_multiplier";
        public const string RoamingSoundMoveSoundId = "roaming_sound";
        public const string ShowMultiplierState = "show_multiplier";
        public const string HolderFeatureStickyIconId = "holder_feature_sticky";
        public const string FadeOutMultiplierState = "fade_out_multiplier";
        /// <summary>
        /// Together with TopMostVisibilityIcons this splits icons 0 to 14 into two disjoint groups:
        /// {1, 2} and all the others. Icons 19, 20 and 21 are in neither group.
        /// </summary>
        public static readonly int[] PriorityVisibilityIcons = new int[]{ 0, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14 };
        public static readonly int[] TopMostVisibilityIcons = new int[]{ 1, 2 };
        public static int[] HiLowIconIds = new int[]{ 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14 };
        /// <summary>
        /// Paired by index with JackpotIds, so entry i names the indicator for jackpot id i, and
        /// both arrays must keep the same length and order. The jackpot feature set in
        /// SlotComponents398 builds the same four names separately with string.Format, so the two
        /// must be kept matching by hand.
        /// </summary>
        public static readonly string[] IndicatorsName = new string[]{ "txt_jackpot_0", "txt_jackpot_1", "txt_jackpot_2", "txt_jackpot_3" };
        public static readonly int[] JackpotIds = new int[]{ 0, 1, 2, 3 };
        /// <summary>
        /// These four ids equal the keys of RoamingWildMultipliersMap and the entries of
        /// ResponseReplacementTarget, so adding or removing a wild id means updating all three.
        /// </summary>
        public static readonly int[] FlyIcons = new int[]{ 2, 19, 20, 21 };
        /// <summary>
        /// Maps each of those ids to a value: 2 gives 1, 19 gives 2, 20 gives 3 and 21 gives 4. The
        /// fly, sticky and roaming feature sets all receive this one dictionary instance, so a
        /// change here reaches all three.
        /// </summary>
        public static readonly System.Collections.Generic.Dictionary<int, int> RoamingWildMultipliersMap = 
            new System.Collections.Generic.Dictionary<int, int>()
        {
            { 2, 1 },
            { 19, 2 },
            { 20, 3 },
            { 21, 4 }
        };
        public const string FreeSpinCompletePopupOpenEventId = "FreeSpinCompletePopupOpenEvent";
        public const string StickyWildPath = "slot/popups/StickyWild/scene.object";
        public static readonly int[] ResponseReplacementTarget = new int[]{ 2, 19, 20, 21 };
        public static readonly int[] ResponseReplacementSource = new int[]{ 8, 9, 10, 11, 12 };
        public const int RealLineCount = 50;
        /// <summary>
        /// Static readonly fields are initialized in declaration order, so TopMostVisibilityIcons
        /// and PriorityVisibilityIcons must stay declared above this field. If moved below it, they
        /// would still be null when these infos are built. Both groups use CompareIconsYandX, and
        /// the top-most group is listed first.
        /// </summary>
        public static readonly BRITEVEX.Machines.Slots.Games.Common.IconComparers.GroupsIconComparerInfo[] IconComparerInfos = 
            new BRITEVEX.Machines.Slots.Games.Common.IconComparers.GroupsIconComparerInfo[]
            {
                new BRITEVEX.Machines.Slots.Games.Common.IconComparers.GroupsIconComparerInfo(TopMostVisibilityIcons, 
                    new System.Func<BRITEVEX.ReelsEngine.IconsInfo, BRITEVEX.ReelsEngine.IconsInfo, int>(
                        BRITEVEX.Machines.Slots.Components.Infra.ReelsEngine.SimpleIconComparer.CompareIconsYandX)),
                new BRITEVEX.Machines.Slots.Games.Common.IconComparers.GroupsIconComparerInfo(PriorityVisibilityIcons, 
                    new System.Func<BRITEVEX.ReelsEngine.IconsInfo, BRITEVEX.ReelsEngine.IconsInfo, int>(
                        BRITEVEX.Machines.Slots.Components.Infra.ReelsEngine.SimpleIconComparer.CompareIconsYandX))
            };
    }
}
