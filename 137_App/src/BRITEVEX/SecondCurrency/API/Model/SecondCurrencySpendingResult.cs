using BRITEVEX.Payments.API.Model;

namespace BRITEVEX.SecondCurrency.API.Model
{
    /// <summary>
    /// The outcome of a spend: its type, and for a short balance how much of which currency was missing.
    /// </summary>
    public class SecondCurrencySpendingResult
    {
        public SecondCurrencySpendingResultType Type { get; }
        public double MissingSecondCurrencyValue { get; }
        public CurrencyId CurrencyId { get; }

        public SecondCurrencySpendingResult(SecondCurrencySpendingResultType type, double missingSecondCurrencyValue, CurrencyId currencyId)
        {
            Type = type;
            MissingSecondCurrencyValue = missingSecondCurrencyValue;
            CurrencyId = currencyId;
        }
    }
}
