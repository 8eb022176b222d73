// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.FastCashCommon is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common
{
    public partial class FastCashCommon
    {
        public static bool DoArrayContainsSymbolWithIndex(int[] arg0, int iconIndex) => default;
    }
}
