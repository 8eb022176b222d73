// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game478.Balance.MightySilverDeluxeBalanceUtil is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game478.Balance
{
    public partial class MightySilverDeluxeBalanceUtil
    {
        public static dynamic GetScattersWinAmount(global::BRITEVEX.Machines.Networking.Interfaces.ICombinationModel combination) => default;
    }
}
