/*
 * Ticker math. GetApproximatedTickerValue starts at coefficient times goal and closes the rest of
 * the gap in 60 s periods, each closing half as much as the one before. DefineAmountToShow cuts
 * amounts down to a multiple of the configured rounding value.
 */
using System;

namespace BRITEVEX.SagaJackpot.PrizePools
{
    public static class PrizePoolsMathHelper
    {
        private const double PeriodDuration = 60000;
        private const double SimpleExponentialRatio = 0.5;
        private const double FullProgressLimit = 0.5;

        public static double GetApproximatedTickerValue(double elapsed, double goal, double coefficient)
        {
            // At exact multiples of 60 s, Ceiling does not step up, so one period is added. E.g.
            // 60 s counts as one finished period plus a new one at zero progress, giving 0.5, as
            // just before.
            int shouldBeAddedPeriodWhilePassingFullTimeInSecond = elapsed > 0 && elapsed % PeriodDuration == 0 ? 1 : 0;
            double afterBeatValue = 1 - coefficient;
            int increasingPeriodsCount = Convert.ToInt32(Math.Ceiling(elapsed / PeriodDuration)) + shouldBeAddedPeriodWhilePassingFullTimeInSecond;
            double progressForPeriods = GetGoalProgressForPeriods(increasingPeriodsCount - 1);
            double remainedTime = elapsed % PeriodDuration / PeriodDuration;
            double progressForLastPeriod = Math.Pow(SimpleExponentialRatio, increasingPeriodsCount) * remainedTime;
            // E.g. coefficient 0.9, goal 1000, 90 s: two periods give 0.5 + 0.25 × 0.5 = 0.625,
            // times 0.1 is 0.0625, so the value is 962.5.
            double overallProgress = (progressForPeriods + progressForLastPeriod) * afterBeatValue;

            return (coefficient + overallProgress) * goal;
        }

        private static double GetGoalProgressForPeriods(int periods)
        {
            if (periods < 1)
            {
                return 0;
            }
            // Equals 1 − 0.5^periods, the progress after that many full periods; e.g. 2 gives
            // 0.75.
            return (FullProgressLimit - Math.Pow(SimpleExponentialRatio, periods + 1)) / FullProgressLimit;
        }

        /// <summary>
        /// Amounts below the rounding value pass through unchanged.
        /// </summary>
        public static double DefineAmountToShow(double amount)
        {
            if (amount < SagaJackpotConfiguration.RoundingValue)
            {
                return amount;
            }
            return amount - amount % SagaJackpotConfiguration.RoundingValue;
        }
    }
}
