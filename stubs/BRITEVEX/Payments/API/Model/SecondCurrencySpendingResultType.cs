// Stand-in for the framework's second-currency purchase results (BRITEVEX.Payments.API.Model.SecondCurrencySpendingResultType):
// Failed (the default) when a purchase did not go through, OK or Success when it did; the spending service's own
// outcomes: NotEnoughBalance (short balance), PurchaseFailed (the server refused), GeneralError; the payment flow's
// Error and AcquireMoreCurrencyAndRetry (the player topped up the balance and the purchase is to be tried again).
namespace BRITEVEX.Payments.API.Model
{
    public enum SecondCurrencySpendingResultType
    {
        Failed,
        OK,
        Success,
        NotEnoughBalance,
        PurchaseFailed,
        GeneralError,
        Error,
        AcquireMoreCurrencyAndRetry,
        /// <summary>The currency was taken but the purchase did not complete (125/FeatureOffer refreshes the balance).</summary>
        Spent,
        /// <summary>The player cancelled the purchase (125/Stories' choice purchase).</summary>
        Canceled,
        Successful = Success,
        InsufficientFunds = NotEnoughBalance,
        NotEnoughPlayerBalance = NotEnoughBalance,
        PurchaseCompleted = Success,
        CurrencyGotSpent = Success,
        SUCCESS = Success,
        FAILED = Failed,
        /// <summary>The currency may be bought first (048's elevator payments then open the gems offer and buy again).</summary>
        PurchaseRequestSuccessful = Canceled + 1,
        /// <summary>The name 125/Dashes' extended spins purchase reads success by.</summary>
        Purchased = Success,
    }
}
