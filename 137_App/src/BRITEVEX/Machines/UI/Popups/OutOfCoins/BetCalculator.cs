// Written from the program's callers: BRITEVEX.Machines.UI.Popups.OutOfCoins.BetCalculator, a machine's bet calculator
// (064's slot bootstrapper registers it as itself and as IBetCalculator in the machine's scope): it sets the machine's
// total bet by 125's total-bet calculator algorithm over the machine's bet manager. The machine's components that name
// a BetCalculator under the bus's namespace are pointed at this one.
using BRITEVEX.Machines.BetCalculatorTools;

namespace BRITEVEX.Machines.UI.Popups.OutOfCoins
{
    public partial class BetCalculator : IBetCalculator
    {
        private readonly IBetCalculatorAlgorithm _algorithm;

        public BetCalculator(BetManager betManager)
        {
            _algorithm = new TotalBetCalculatorAlgorithm(betManager);
        }

        public virtual void DecreaseTotalBetTo(double targetBet) => _algorithm.DecreaseTotalBetTo(targetBet);

        public void ChangeTotalBetLowerOrEqualThen(double value, bool decreaseLines) =>
            _algorithm.ChangeTotalBetLowerOrEqualThen(value, decreaseLines);

        public void ChangeTotalBetHigherOrEqualThen(double value) => _algorithm.ChangeTotalBetHigherOrEqualThen(value);

        /// <summary>Down to the available total bet at or below the value, the lines kept.</summary>
        public void ChangeTotalBetLowerOrEqualThen(double value) => _algorithm.ChangeTotalBetLowerOrEqualThen(value, false);

        public double GetHigherOrEqualTotalBetThen(double value) => _algorithm.GetHigherOrEqualTotalBetThen(value);

        public double GetLowerOrEqualTotalBetThen(double value) => _algorithm.GetLowerOrEqualTotalBetThen(value);

        public double GetLowerTotalBetThen(double value) => _algorithm.GetLowerTotalBetThen(value);
    }
}
