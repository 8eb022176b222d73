// Stand-in written from the program's callers: BRITEVEX.Machines.Components.Currency.BinGoldFishConstants is used here but not held by this program.

namespace BRITEVEX.Machines.Components.Currency
{
    public partial class BinGoldFishConstants
    {
        public static global::BRITEVEX.Machines.Slots.Games.Common.IconReplacement.Builders.IconReplacementBuilderConfiguration[] AfterFeatureChangeIconIds { get; set; }
        public static global::BRITEVEX.Machines.Slots.Games.Common.IconReplacement.Builders.IconReplacementBuilderConfiguration[] AfterRoamingFeatureReplacementIconIds { get; set; }
        public static dynamic AnticipationConfigs { get; set; }
        public static global::System.Collections.Generic.List<global::BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic.GameFieldGeometryModel> AnticipationGeometryList { get; set; }
        public static global::BRITEVEX.Machines.Slots.Games.Common.IconReplacement.Builders.IconReplacementBuilderConfiguration[] BeforeFeatureChangeIconIds { get; set; }
        public static int[] DetectIconsIds { get; set; }
        public static int[] ExpandingWilds { get; set; }
        public static global::BRITEVEX.Machines.Slots.Games.Common.IconComparers.GroupsIconComparerInfo[] IconComparerInfos { get; set; }
        public static dynamic IconMapping { get; set; }
        public static dynamic JackpotIds { get; set; }
        public static dynamic JackpotPath { get; set; }
        public static dynamic LowIconIds { get; set; }
        public static dynamic ResponseReplacementSource { get; set; }
        public static dynamic ResponseReplacementTarget { get; set; }
        public static int[] RoamingFeatureDetectIconsIds { get; set; }
        public static dynamic RoamingWildMultipliersMap { get; set; }
        public static dynamic SlotParams { get; set; }
        public static dynamic SoundMapping { get; set; }
        public static dynamic WinLinesMapping { get; set; }
    }
}
