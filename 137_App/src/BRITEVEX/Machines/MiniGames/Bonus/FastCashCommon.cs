// Stand-in written from the program's callers: BRITEVEX.Machines.MiniGames.Bonus.FastCashCommon is used here but not held by this program.

namespace BRITEVEX.Machines.MiniGames.Bonus
{
    public partial class FastCashCommon
    {
        public static int[] FastCashIconIds { get; set; }
        public static global::BRITEVEX.Machines.Slots.Games.Common.IconComparers.GroupsIconComparerInfo[] IconComparerInfos { get; set; }
    }
}
