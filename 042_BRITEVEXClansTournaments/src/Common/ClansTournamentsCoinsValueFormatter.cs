/*
 * Formats a coins amount through the shared short coins formatter, allowing zero to two digits
 * after the decimal point and passing an empty string as the last argument.
 */
using SF.Common.Utils;

namespace BRITEVEX.ClansTournaments.Common
{
    public class ClansTournamentsCoinsValueFormatter : IClansTournamentsCoinsValueFormatter
    {
        private const int MinDigitsAfterDecimal = 0;
        private const int MaxDigitsAfterDecimal = 2;

        public string Format(double coinsValue)
        {
            return CoinsShortFormatter.Format(coinsValue, MinDigitsAfterDecimal, MaxDigitsAfterDecimal, "");
        }
    }
}
