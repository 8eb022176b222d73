/*
 * Snaps requested total bet values onto entries of the BetManager's TotalBets list, choosing the
 * nearest entry on the requested side of the value. Each lookup filters the list with LINQ and
 * falls back to MinTotalBet or MaxTotalBet when no entry qualifies. The change methods apply the
 * lookup result through BetManager.SetTotalBet.
 */
using System.Linq;

namespace BRITEVEX.Machines.BetCalculatorTools
{
    public class TotalBetCalculatorAlgorithm : IBetCalculatorAlgorithm
    {
        private readonly BetManager _betManager;

        public TotalBetCalculatorAlgorithm(BetManager betManager)
        {
            _betManager = betManager;
        }

        public bool DecreaseTotalBetTo(double value)
        {
            // The value is cast to long before the membership test, so a fractional value is
            // compared by its whole part.
            if (_betManager.TotalBets.Contains((long) value))
            {
                this.ChangeTotalBetLowerOrEqualThen(value, false);
                return true;
            }

            // With no exact match, the largest entry not above value is taken; entries 10, 20, 50
            // and value 35 give 20. False is returned only when every entry is above value, and
            // the bet is then left unchanged.
            var lowerTotalBets = _betManager.TotalBets.Where(tb => tb <= value).ToList();
            if (lowerTotalBets.Any())
            {
                _betManager.SetTotalBet(lowerTotalBets.Max());
                return true;
            }
            
            return false;
        }

        public void ChangeTotalBetHigherOrEqualThen(double value)
        {
            _betManager.SetTotalBet(GetHigherOrEqualTotalBetThen(value));
        }

        public void ChangeTotalBetLowerOrEqualThen(double value, bool decreaseLines)
        {
            _betManager.SetTotalBet(GetLowerOrEqualTotalBetThen(value));
        }

        public double GetHigherOrEqualTotalBetThen(double value)
        {
            var tb1 = _betManager.TotalBets.Where(tb => tb >= value).ToList();
            // No entry at or above value falls back to MaxTotalBet.
            if (!tb1.Any()) return _betManager.MaxTotalBet;
            return tb1.Min();
        }

        public double GetLowerOrEqualTotalBetThen(double value)
        {
            var tb1 = _betManager.TotalBets.Where(tb => tb <= value).ToList();
            if (!tb1.Any()) return _betManager.MinTotalBet;
            return tb1.Max();
        }

        public double GetLowerTotalBetThen(double value)
        {
            // Strictly lower: with entries 10, 20, 50, value 20 gives 10, and any value of 10 or
            // less falls back to MinTotalBet.
            var tb1 = _betManager.TotalBets.Where(tb => tb < value).ToList();
            if (!tb1.Any()) return _betManager.MinTotalBet;
            return tb1.Max();
        }
        public double GetBetForTotalBet(double totalBet) => throw new System.NotSupportedException("not supported");
    }
}
