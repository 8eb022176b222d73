// Stand-in written from the program's callers: BRITEVEX.Contracts.Balance.BetRangeSelectedIndex is used here but not held by this program.

namespace BRITEVEX.Contracts.Balance
{
    public partial class BetRangeSelectedIndex
    {
        public static dynamic BetRangeSelectedIndexChanged { get; set; }
        public static dynamic InitBetRangeSelectedIndex { get; set; }
    }
}
