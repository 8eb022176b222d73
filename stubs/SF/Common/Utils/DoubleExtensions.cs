// Stand-in for the framework's number helpers (SF.Common.Utils): whether an amount is too small to count.
using System;

namespace SF.Common.Utils
{
    public static class DoubleExtensions
    {
        /// <summary>True when the value is no more than tolerance away from zero (e.g. 0.004 with 0.01).</summary>
        public static bool IsInsignificant(this double value, double tolerance = TypeExtensions.DefaultTolerance) => Math.Abs(value) <= tolerance;
    }
}
