// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game443.Slot.SpinBadConstants is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game443.Slot
{
    public partial class SpinBadConstants
    {
        /// <summary>
        /// Every member here is a static auto-property with a public setter and no initializer.
        /// Each one reads null until some code assigns it, and once assigned it is seen by every
        /// reader in the process. Indexing or enumerating a member before it is set throws
        /// NullReferenceException.
        /// </summary>
        public static global::BRITEVEX.Machines.Slots.Games.Common.IconReplacement.Builders.IconReplacementBuilderConfiguration[] AfterFeatureChangeIconIds { get; set; }
        public static global::BRITEVEX.Machines.Slots.Games.Common.IconReplacement.Builders.IconReplacementBuilderConfiguration[] AfterRoamingFeatureReplacementIconIds { get; set; }
        /// <summary>
        /// Members typed dynamic are bound at run time. A misspelt member or a wrong type on the
        /// stored value shows up only when the reading line runs, as a RuntimeBinderException, not
        /// at compile time.
        /// </summary>
        public static dynamic AnticipationConfigs { get; set; }
        public static global::System.Collections.Generic.List<global::BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic.GameFieldGeometryModel> AnticipationGeometryList { get; set; }
        public static global::BRITEVEX.Machines.Slots.Games.Common.IconReplacement.Builders.IconReplacementBuilderConfiguration[] BeforeFeatureChangeIconIds { get; set; }
        public static int[] DetectIconsIds { get; set; }
        public static int[] ExpandingWilds { get; set; }
        public static dynamic FiveInRowExcludedIcons { get; set; }
        public static dynamic HiLowIconIds { get; set; }
        public static dynamic HighLowSoundMapping { get; set; }
        public static global::BRITEVEX.Machines.Slots.Games.Common.IconComparers.GroupsIconComparerInfo[] IconComparerInfos { get; set; }
        public static dynamic IconMapping { get; set; }
        public static global::BRITEVEX.Machines.Slots.Games.Common.JackpotUnlocker.JackpotUnlockerComponentConfiguration JackpotUnlockerComponentConfiguration { get; set; }
        public static dynamic LowIconIds { get; set; }
        public static dynamic ProgressiveIds { get; set; }
        public static global::System.Collections.Generic.Dictionary<int, int[]> RandomWildReplaceIconsMap { get; set; }
        public static global::System.Collections.Generic.Dictionary<int, int[]> ReplaceIconsMap { get; set; }
        /// <summary>
        /// SpinBadRoamingWildStoppedIconReplacer pairs its source and target arrays by index, and
        /// Array.IndexOf takes the first match. With source {7, 9, 5} and target {3, 4}, icon 7
        /// shows as 3 and 9 as 4, while 5 has no partner and stays.
        /// </summary>
        public static int[] ResponseReplacementSource { get; set; }
        public static int[] ResponseReplacementTarget { get; set; }
        public static int[] RoamingFeatureDetectIconsIds { get; set; }
        public static dynamic RoamingWildMultipliersMap { get; set; }
        public static dynamic SlotParams { get; set; }
        public static global::BRITEVEX.Machines.Slots.Components.MultiEngine.WinLinesMapping[] WinLinesMapping { get; set; }
    }
}
