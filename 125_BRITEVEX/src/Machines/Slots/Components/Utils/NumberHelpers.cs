/*
 * Double extension helpers: equality within an absolute tolerance, and a percentage of a value,
 * for example 20.0.GetPercentage(15) gives 15 * 20 / 100 = 3.
 */
using System;

namespace BRITEVEX.Machines.Slots.Components.Utils
{
    public static class NumberHelpers
    {
        public static bool IsDoubleEqual(this double current, double other, double epsilon = 0.000009999999747378752)
        {
            return Math.Abs(current - other) <= epsilon;
        }

        public static double GetPercentage(this double value, double percents = 1)
        {
            return percents * value / 100;
        }
    }
}
