// Stand-in written from the program's callers: machine 382's constants class (BRITEVEX.Machines.Games.Game382.VegasCashConstants) is not in
// the tree (stubgen had put it under its caller's using namespace); typed from its caller (the wild amount shown per wild count), values not shown by it.

namespace BRITEVEX.Machines.Games.Game382
{
    public static class VegasCashConstants
    {
        public static int[] WinWildAmounts { get; set; }
    }
}
