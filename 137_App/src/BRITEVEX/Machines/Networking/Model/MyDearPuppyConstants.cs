// Stand-in written from the program's callers: BRITEVEX.Machines.Networking.Model.MyDearPuppyConstants is used here but not held by this program.

namespace BRITEVEX.Machines.Networking.Model
{
    public partial class MyDearPuppyConstants
    {
        public static global::System.Collections.Generic.Dictionary<int, int> CollectingItemsMap { get; set; }
        public static dynamic FakeReelsConfig { get; set; }
        public static dynamic GetCustomSoundConfig() => default;
        public static dynamic GetProgressBarResourceIdMapping() => default;
        public static dynamic HiLowIconIndexes { get; set; }
        public static global::BRITEVEX.Machines.Slots.Games.Common.IconComparers.GroupsIconComparerInfo[] IconComparerInfos { get; set; }
        public static dynamic OverSizeIcons { get; set; }
        public static dynamic ReSpinsGameFieldIds { get; set; }
        public static dynamic ScatterIconIds { get; set; }
        public static dynamic StopOrderGameFields { get; set; }
        public static global::BRITEVEX.Machines.Slots.Components.MultiEngine.WinLinesMapping[] WinLinesMapping { get; set; }
    }
}
