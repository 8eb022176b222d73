using System;

namespace BRITEVEX.AdventuresJackpot.PrizePools
{
    /// <summary>
    /// Functions in this class define how lucky the player to get a jackpot (but we count from the jackpot
    /// viewpoint event if it is have disappeared. It seems strange, but it doesn't matter for fairness rules. Better to
    /// compare it with the sport lottery with a very short cycle instead of standard daily or weekly lottery).
    /// It is normalized to 60 000 (1 minute) cycles and cycle begins when the jackpot appears.
    /// The time to reach the middle of the range for each jackpot will be the same for any goal.
    /// Let's say it is a half of the last lottery.
    /// The time to the beginning of the range for each jackpot are the same for any goal.
    /// The time to the end of the range equals elapsed lottery time. The lottery time repeats regularly (It means true blue fairness)
    /// The half of the prize fund always falls at the firsts half of the lottery time.
    /// 
    /// These rules match the fairness
    /// </summary>
    public static class PrizePoolsMathHelper
    {
        private const double PeriodNormalizationMilliseconds = 60000d;
        private const double GoalProgressCoefficient = 0.5;

        /// <summary>
        /// Each 60 second period covers half of the rest of the way to goal, so the value nears
        /// goal but never reaches it. Example: coefficient 0.9, goal 1000, elapsed 30000 gives 900
        /// + 100*0.25 = 925.
        /// </summary>
        public static double GetApproximatedTickerValue(double elapsed, double goal,
            double coefficient)
        {
            // At an exact period boundary Ceiling would not advance, so the flag counts the next
            // period; the modulo there is 0, so the value stays continuous.
            var flag = (elapsed > 0 && elapsed % PeriodNormalizationMilliseconds == 0) ? 1 : 0;
            var rest = 1 - coefficient;
            var periods = Convert.ToInt32(Math.Ceiling((elapsed / PeriodNormalizationMilliseconds)) + flag);
            var previousPeriodsSum = GetGoalProgressForPeriods(periods - 1);
            var currentPeriod = elapsed % PeriodNormalizationMilliseconds / PeriodNormalizationMilliseconds;
            var currentPeriodAdd = Math.Pow(0.5, periods) * currentPeriod;
            var sum = (previousPeriodsSum + currentPeriodAdd) * rest;
            return (coefficient + sum) * goal;
        }

        private static double GetGoalProgressForPeriods(int periods)
        {
            if (periods < 1)
            {
                return 0;
            }
            // Sum of 0.5^k for k = 1..periods, e.g. 2 periods give 0.75.
            return (GoalProgressCoefficient - Math.Pow(GoalProgressCoefficient, periods + 1)) / GoalProgressCoefficient;
        }

        /// <summary>
        /// Rounds down to a multiple of RoundingValue; smaller amounts are shown as they are.
        /// </summary>
        public static double DefineAmountToShow(double amount)
        {
            if (amount < AdventuresJackpotConfiguration.RoundingValue)
            {
                return amount;
            }
            return amount - amount % AdventuresJackpotConfiguration.RoundingValue;
        }
    }
}
