// Stand-in written from the program's callers: machine 372's constants class (BRITEVEX.Machines.Games.Game372.Slot.DW2Constants) is not in the tree;
// its members are typed from their callers (DW2BottomLineComponent: per engine, its icon ids and its twink icons), values not shown by them.
namespace BRITEVEX.Machines.Games.Game372.Slot
{
    public static class DW2Constants
    {
        public static int[][] IconIdsPerEngine { get; set; }
        public static int[][] TwinkIconsPerEngine { get; set; }
    }
}
