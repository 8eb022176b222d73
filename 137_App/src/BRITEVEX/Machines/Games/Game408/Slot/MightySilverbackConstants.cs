// Stand-in written from the program's callers: machine 408's constants class (BRITEVEX.Machines.Games.Game408.Slot.MightySilverbackConstants) is not in the tree;
// its members are typed from their callers (SlotComponents408, machine 498's symbol enumerator), values not shown by them.
using BRITEVEX.Machines.Slots.Games.Common.IconComparers;

namespace BRITEVEX.Machines.Games.Game408.Slot
{
    public static class MightySilverbackConstants
    {
        public static int[] JackpotIds { get; set; }
        public static GroupsIconComparerInfo[] IconComparerInfos { get; set; }
        public static int[] JackpotReelIndexes { get; set; }
    }
}
