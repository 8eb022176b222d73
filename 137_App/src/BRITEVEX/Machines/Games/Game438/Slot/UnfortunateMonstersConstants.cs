// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game438.Slot.UnfortunateMonstersConstants is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game438.Slot
{
    public partial class UnfortunateMonstersConstants
    {
        /// <summary>
        /// Every property here is static with a public setter and no initializer, so each starts at
        /// its type's default (null for the lists, arrays, dictionaries and dynamic values) until
        /// some caller assigns it, and one assignment is then seen by every reader in the process.
        /// </summary>
        public static dynamic AnticipationConfigs { get; set; }
        public static global::System.Collections.Generic.List<global::BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic.GameFieldGeometryModel> AnticipationGeometryList { get; set; }
        public static global::System.Collections.Generic.Dictionary<int, int> ExpandingWildFeatureConfig { get; set; }
        /// <summary>
        /// Declared dynamic, so member access on ExpandingWilds is bound at run time and a wrong
        /// member name fails only when that access runs.
        /// </summary>
        public static dynamic ExpandingWilds { get; set; }
        public static int[] FsGameFields { get; set; }
        public static int[] GameFields { get; set; }
        public static dynamic GameFieldsStartPositions { get; set; }
        public static global::BRITEVEX.Machines.Slots.Games.Common.IconComparers.GroupsIconComparerInfo[] IconComparerInfos { get; set; }
        public static dynamic IconSoundMapping { get; set; }
        public static int[] MapsIndexes { get; set; }
        public static int[] MonsterFsModeIds { get; set; }
        public static global::BRITEVEX.Machines.Slots.Components.MultiEngine.WinLinesMapping[] WinLinesMapping { get; set; }
    }
}
