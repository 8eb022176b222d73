// Stand-in written from the program's callers: BRITEVEX.Machines.UI.Popups.OutOfCoins.BetCalculator is used here but not held by this program.

namespace BRITEVEX.Machines.UI.Popups.OutOfCoins
{
    public partial class BetCalculator
    {
        public virtual void DecreaseTotalBetTo(double targetBet) { }
    }
}
