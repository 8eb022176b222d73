// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.RubyTreasureConstants is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Abstract
{
    public partial class RubyTreasureConstants
    {
        /// <summary>
        /// These are static settable properties, so every reader sees one shared value and any set
        /// replaces it for all readers. The dynamic-typed ones are bound at run time, so a wrong
        /// member name on them fails only when it is read.
        /// </summary>
        public static dynamic AnticipationConfigs { get; set; }
        public static global::System.Collections.Generic.List<global::BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic.GameFieldGeometryModel> AnticipationGeometryList { get; set; }
        public static dynamic FakeReelsConfig { get; set; }
        /// <summary>
        /// This int array has no initial value and stays null until it is set.
        /// </summary>
        public static int[] FlyIconIds { get; set; }
        public static global::System.Collections.Generic.IDictionary<int, int[]> FreeSpinModeIdMapping { get; set; }
        public static dynamic IconComparerInfos { get; set; }
        public static global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineReelMapping[] ReelMapping { get; set; }
    }
}
