using BRITEVEX.Payments.API.Model;

namespace BRITEVEX.SecondCurrency.API.Converter
{
    /// <summary>
    /// The purchase source a run-out-of-gems offer reports for a spend that fell short. The sources have no separate
    /// run-out counterparts, so the spend's own source is reported.
    /// </summary>
    public static class TransactionSourceTypeConverter
    {
        public static TransactionSourceType ConvertToRunOutOfSecondCurrencyTransactionSourceType(TransactionSourceType originalSourceType)
        {
            return originalSourceType;
        }
    }
}
