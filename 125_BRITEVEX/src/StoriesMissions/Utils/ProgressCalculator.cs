/*
 * Stateless helpers for mission progress. They clamp a value to a target, find the step threshold
 * reached, and convert progress to fractions or whole percentages. Any nonzero progress gets a
 * minimum visible value.
 */
using System;
using System.Linq;
using Monosyne.Ext;

namespace BRITEVEX.StoriesMissions.Utils
{
    public static class ProgressCalculator
    {
        private const int MinVisualPercentValue = 1;
        private const double MinVisualPercentage = 0.01;

        public static int GetActualProgress(int progressSize, int progress)
        {
            // Clamps only from above: 120 with size 100 gives 100, while negative values pass
            // through unchanged.
            return progress <= progressSize ? progress : progressSize;
        }

        /// <summary>
        /// Expects ascending thresholds and returns the highest one not above progress: with [0,
        /// 10, 25], 12 gives 10, 30 gives 25 and -1 gives -1; null or empty input also gives -1.
        /// </summary>
        public static int CalculateProgressStep(int[] progressSteps, int progress)
        {
            if (progressSteps.IsNullOrEmpty())
            {
                return -1;
            }

            if (progress >= progressSteps.Last())
            {
                return progressSteps.Last();
            }

            for (int i = 0; i < progressSteps.Length; i++)
            {
                // With ascending thresholds the last index fails the first test here, because that
                // case returned earlier, so the short-circuit never reads index i + 1 past the
                // end.
                if (progress >= progressSteps[i] && progress < progressSteps[i + 1])
                {
                    return progressSteps[i];
                }
            }

            return -1;
        }

        public static int GetStepFromPercentage(double progressPercentage, int size)
        {
            // Rounds up: 0.25 of size 10 is 2.5, which becomes 3.
            return Convert.ToInt32(Math.Ceiling(progressPercentage * size));
        }

        public static double GetRelativeProgressValue(int progress, int progressSize)
        {
            double value = GetProgressValueInternal(progress, progressSize);

            // Tiny nonzero fractions are raised to 0.01 so the bar shows something: 1 of 300 is
            // about 0.0033 and becomes 0.01, while 0 stays 0.
            return value > 0 && value < MinVisualPercentage ? MinVisualPercentage : value;
        }

        public static int GetRelativeProgressPercentage(int progress, int progressSize)
        {
            var value = Convert.ToInt32(Math.Floor(GetProgressValueInternal(progress, progressSize) * 100));

            // Same rule in whole percent: 1 of 300 floors to 0 and is reported as 1.
            return value == 0 && progress > 0 ? MinVisualPercentValue : value;
        }

        private static double GetProgressValueInternal(int progress, int progressSize)
        {
            return (double)progress / progressSize;
        }
    }
}
