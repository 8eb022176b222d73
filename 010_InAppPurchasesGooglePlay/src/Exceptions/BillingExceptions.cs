/*
 * Defines the purchase failure exceptions that the purchase service catches. Each one keeps the
 * BillingClientResult that caused it in Result, and the service copies its DebugMessage into the
 * purchase. The canceled and already-owned types derive from PurchaseResponseException, so
 * handlers must catch them before the base type.
 */
using InAppPurchases.GooglePlay.Adapters;

namespace InAppPurchases.GooglePlay.Exceptions
{
    /// <summary>
    /// An exception thrown when purchase is not executed with response ok
    /// </summary>
    public class PurchaseResponseException : BillingException
    {
        public readonly BillingClientResult Result;
        public PurchaseResponseException(string message, BillingClientResult result) : base(message)
        {
            Result = result;
        }
    }

    public class PurchaseCanceledException : PurchaseResponseException
    {
        public PurchaseCanceledException(string message, BillingClientResult result) : base(message, result)
        {
        }
    }

    public class PurchaseAlreadyOwnedException : PurchaseResponseException
    {
        public PurchaseAlreadyOwnedException(string message, BillingClientResult result) : base(message, result)
        {
        }
    }
}
