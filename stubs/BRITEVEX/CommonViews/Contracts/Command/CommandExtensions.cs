// Stand-in written from the program's callers: BRITEVEX.CommonViews.Contracts.Command.CommandExtensions is used here but not held by this program.

namespace BRITEVEX.CommonViews.Contracts.Command
{
    public static partial class CommandExtensions
    {
        public static void DecreaseBalance(this global::BRITEVEX.Contracts.Balance.IBalance self, double totalBet) { }
    }
}
