// Stand-in written from the program's callers: EventBus.BetCalculator is used here but not held by this program.

namespace EventBus
{
    public partial class BetCalculator
    {
        public virtual void ChangeTotalBetHigherOrEqualThen(double totalBet) { }
        public virtual void ChangeTotalBetLowerOrEqualThen(double arg0) { }
        public virtual dynamic GetHigherOrEqualTotalBetThen(double maxTotalBetForCurrentRange) => default;
        public virtual double GetLowerOrEqualTotalBetThen(double maxTotalBetForCurrentRange) => default;
        public virtual double GetLowerTotalBetThen(double totalBet) => default;
    }
}
