// Stand-in for the framework's number helpers for floats (SF.Common.Utils): whether a value (an angle) is too small to
// count.
using System;

namespace SF.Common.Utils
{
    public static class FloatExtensions
    {
        /// <summary>True when the value is no more than tolerance away from zero (e.g. 0.004 with 0.01).</summary>
        public static bool IsInsignificant(this float value, float tolerance = (float)TypeExtensions.DefaultTolerance) => Math.Abs(value) <= tolerance;
    }
}
