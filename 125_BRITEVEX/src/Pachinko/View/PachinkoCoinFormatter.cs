/*
 * Formats pachinko coin amounts through CoinsShortFormatter: bucket values get zero or one decimal
 * digit, and total-win values always get exactly two.
 */
using SF.Common.Utils;

namespace BRITEVEX.Pachinko.View
{
    public class PachinkoCoinFormatter
    {
        public static string FormatForBucket(double value)
        {
            return CoinsShortFormatter.Format(value, minDigitsAfterDecimal: 0, maxDigitsAfterDecimal: 1);
        }

        public static string FormatForTotalWin(double value)
        {
            return CoinsShortFormatter.Format(value, minDigitsAfterDecimal: 2, maxDigitsAfterDecimal: 2);
        }
    }
}
