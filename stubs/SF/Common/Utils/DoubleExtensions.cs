// Stand-in for the framework's number helpers (SF.Common.Utils): whether an amount is too small to count, or counts as more than another.
using System;

namespace SF.Common.Utils
{
    public static class DoubleExtensions
    {
        /// <summary>True when the value is no more than tolerance away from zero (e.g. 0.004 with 0.01).</summary>
        public static bool IsInsignificant(this double value, double tolerance = TypeExtensions.DefaultTolerance) => Math.Abs(value) <= tolerance;

        /// <summary>True when the value is more than tolerance above other (0.02 over 0 with 0.01; not 0.005).</summary>
        public static bool IsSignificantAndMore(this double value, double other, double tolerance = TypeExtensions.DefaultTolerance) =>
            value - other > tolerance;
    }
}
