// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game481.Slot.Anticipator.SamuraiHonorConstants is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game481.Slot.Anticipator
{
    public partial class SamuraiHonorConstants
    {
        /// <summary>
        /// Typed dynamic, so every use of it is checked only at run time, not by the compiler.
        /// </summary>
        public static dynamic AnticipationConfigs { get; set; }
        /// <summary>
        /// Null until assigned. Once set, its indexer throws for a key it does not hold.
        /// </summary>
        public static global::System.Collections.Generic.Dictionary<int, int[]> FreeSpinModeIdMapping { get; set; }
        public static global::System.Collections.Generic.List<global::BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic.GameFieldGeometryModel> GameFieldGeometry { get; set; }
        /// <summary>
        /// Also dynamic, so callers get no compile-time type checks.
        /// </summary>
        public static dynamic PersonalJackpotKeysByMachineId { get; set; }
        public static global::BRITEVEX.Machines.Slots.Games.Common.IconComparers.GroupsIconComparerInfo[] TopMostVisibilityIcons { get; set; }
        /// <summary>
        /// Like every static property here, it stays null until something assigns it.
        /// </summary>
        public static int[] WildIconIds { get; set; }
        public static global::BRITEVEX.Machines.Slots.Components.MultiEngine.WinLinesMapping[] WinLinesMapping { get; set; }
    }
}
