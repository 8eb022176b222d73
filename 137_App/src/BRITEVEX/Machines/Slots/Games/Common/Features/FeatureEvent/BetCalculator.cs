// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.BetCalculator is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent
{
    public partial class BetCalculator
    {
        public virtual void ChangeTotalBetHigherOrEqualThen(double arg0) { }
    }
}
