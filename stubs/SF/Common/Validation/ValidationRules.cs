// Stand-in for the framework's data validation rules (SF.Common.Validation.ValidationRules): checks that DTO
// validators combine, called as static methods (ValidationRuleExtensions beside it has them on the value as extensions);
// each answers whether the value passes.
using System.Collections;

namespace SF.Common.Validation
{
    public static class ValidationRules
    {
        public static bool CheckNotNull(object value) => value != null;

        public static bool CheckArrayNotEmpty(IEnumerable values) => values != null && values.GetEnumerator().MoveNext();

        public static bool CheckIntNotLess(int value, int minimum) => value >= minimum;

        public static bool CheckStringNotEmpty(string value) => !string.IsNullOrEmpty(value);

        /// <summary>True when the value is at least min.</summary>
        public static bool CheckDoubleNotLess(double value, double min) => value >= min;

        public static bool CheckFloatNotLess(float value, float min) => value >= min;

        /// <summary>True when the value is at least min.</summary>
        public static bool CheckLongNotLess(long value, long min) => value >= min;

        /// <summary>True when the value is none of the given ones.</summary>
        public static bool CheckNotInArray<T>(T value, T[] values) => System.Array.IndexOf(values, value) < 0;

        /// <summary>True when the value is at most max.</summary>
        public static bool CheckLongNotMore(long value, long max) => value <= max;
    }
}
