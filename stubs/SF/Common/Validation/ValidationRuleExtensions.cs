// Stand-in for the framework's data validation rules called on the value (SF.Common.Validation), as 125/DashPoints'
// validator calls them; the same checks as ValidationRules.
using System.Collections;
using System.Linq;

namespace SF.Common.Validation
{
    public static class ValidationRuleExtensions
    {
        public static bool CheckNotNull(this object value) => ValidationRules.CheckNotNull(value);

        public static bool CheckArrayNotEmpty(this IEnumerable values) => ValidationRules.CheckArrayNotEmpty(values);

        public static bool CheckIntNotLess(this int value, int minimum) => ValidationRules.CheckIntNotLess(value, minimum);

        public static bool CheckDoubleNotLess(this double value, double minimum) => ValidationRules.CheckDoubleNotLess(value, minimum);

        public static bool CheckStringNotEmpty(this string value) => ValidationRules.CheckStringNotEmpty(value);

        /// <summary>125/Auctions' validator: an int at most the maximum, a long or float at least the minimum, a string of
        /// digits only (not empty).</summary>
        public static bool CheckIntNotMore(this int value, int maximum) => value <= maximum;

        public static bool CheckLongNotLess(this long value, long minimum) => value >= minimum;

        public static bool CheckFloatNotLess(this float value, float minimum) => value >= minimum;

        public static bool CheckStringContainsOnlyNumbers(this string value) => !string.IsNullOrEmpty(value) && value.All(char.IsDigit);
    }
}
