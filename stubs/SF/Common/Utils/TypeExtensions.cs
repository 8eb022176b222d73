// Stand-in for the framework's value helpers (SF.Common.Utils.TypeExtensions): doubles are equal when they differ by
// less than the tolerance; strings compared ignoring case.
using System;

namespace SF.Common.Utils
{
    public static partial class TypeExtensions
    {
        public const double DefaultTolerance = 1e-6;

        /// <summary>Whether the value is within the default tolerance of zero.</summary>
        public static bool IsInsignificant(float value) => Math.Abs(value) <= DefaultTolerance;

        public static bool IsEqual(this double value, double other, double tolerance = DefaultTolerance)
        {
            return Math.Abs(value - other) < tolerance;
        }

        /// <summary>The same for floats (125/Auctions' info popup compares an arrow's skew).</summary>
        public static bool IsEqual(this float value, float other, double tolerance = DefaultTolerance)
        {
            return Math.Abs(value - other) < tolerance;
        }

        /// <summary>Whether the value is within the tolerance of zero (called as a plain method, as 125's stamp cards do).</summary>
        public static bool IsInsignificant(double value, double tolerance = DefaultTolerance) => Math.Abs(value) <= tolerance;
        /// <summary>As NumberFormatExtensions.ToShorthandStringWithFractional (called as a plain method, as 125/Auctions' widget does).</summary>
        public static string ToShorthandStringWithFractional(double value, int startAt, int digitsAfterComa) =>
            value.ToShorthandStringWithFractional(startAt, digitsAfterComa);

        /// <summary>Whether the two strings are equal ignoring case (called on the first one, which must not be null).</summary>
        public static bool EqualIgnoringCase(this string value, string other) => value.Equals(other, StringComparison.OrdinalIgnoreCase);
    }
}
