// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Common.Civil3Constants is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Common
{
    public partial class Civil3Constants
    {
        public static global::BRITEVEX.Machines.Slots.Games.Common.IconReplacement.Builders.IconReplacementBuilderConfiguration[] AfterFeatureChangeIconIds { get; set; }
        public static global::BRITEVEX.Machines.Slots.Games.Common.IconReplacement.Builders.IconReplacementBuilderConfiguration[] BeforeFeatureChangeIconIds { get; set; }
        public static global::System.Collections.Generic.Dictionary<int, int> CollectingItemsMap { get; set; }
        public static int[] DetectIconsIds { get; set; }
        public static global::System.Collections.Generic.Dictionary<string, global::BRITEVEX.AnimationBuilder.Implementation.ResourceProviders.ObjectPath> GetProgressBarResourceIdMapping() => default;
        public static global::BRITEVEX.Machines.Slots.Games.Common.IconComparers.GroupsIconComparerInfo[] IconComparerInfos { get; set; }
        public static dynamic ProgressResetedEventName { get; set; }
        public static string ProgressiveMeterFeatureId { get; set; }
        public static global::System.Collections.Generic.Dictionary<int, int[]> ReplaceIconsMap { get; set; }
        public static dynamic ScatterIconIds { get; set; }
        public static dynamic SlotParams { get; set; }
        public static dynamic StickyWildIconIds { get; set; }
        public static global::BRITEVEX.Machines.Slots.Components.MultiEngine.WinLinesMapping WinLinesMapping { get; set; }
    }
}
