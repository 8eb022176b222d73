/*
 * Contract for one store's analytics covering purchase start, success and failure, plus store
 * opening; the start and success calls take the option's cost and currency, while the failure call
 * takes the payment result instead.
 */
namespace BRITEVEX.InGameStore.Analytics
{
    using BRITEVEX.Payments.API;
    using BRITEVEX.Payments.API.Model;

    public interface IStoreAnalytics
    {
        void LogPurchaseStarted(TransactionSourceType sourceType, double optionCost, CurrencyId optionCurrencyId);
        void LogPurchaseSuccess(TransactionSourceType sourceType, double optionCost, CurrencyId optionCurrencyId);
        void LogPurchaseFailed(TransactionSourceType sourceType, SecondCurrencySpendingResultType paymentResult);
        void LogStoreOpened();
    }
}
