// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game430.FakeIcons.SakuraLegendsConstants is used here but not held by this program.
// No caller shows the icons 430's game state machine replaces in a response: none.

namespace BRITEVEX.Machines.Games.Game430.FakeIcons
{
    public partial class SakuraLegendsConstants
    {
        public static dynamic AnticipationConfigs { get; set; }
        public static global::System.Collections.Generic.List<global::BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic.GameFieldGeometryModel> AnticipationGeometryList { get; set; }
        public static dynamic FreespinsElementsStateNames { get; set; }
        public static dynamic IconMapping { get; set; }
        public static global::BRITEVEX.Machines.Slots.Games.Common.IconComparers.GroupsIconComparerInfo[] IconsComparerInfos { get; set; }
        public static dynamic ProgressiveIds { get; set; }
        public static global::System.Collections.Generic.Dictionary<int, int> ReplaceIcons { get; set; } = new global::System.Collections.Generic.Dictionary<int, int>();
        public static dynamic SoundMapping { get; set; }
    }
}
