// Stand-in written from the program's callers: BRITEVEX.AnimationBuilder.Implementation.ResourceProviders.BetCalculator is used here but not held by this program.

namespace BRITEVEX.AnimationBuilder.Implementation.ResourceProviders
{
    public partial class BetCalculator
    {
        public virtual void ChangeTotalBetHigherOrEqualThen(double totalBet) { }
    }
}
