// Stand-in for the in-app purchases framework's purchase model (InAppPurchases.Purchase, PurchaseStatus,
// PurchaseError): a store purchase as the purchase services hand it to the game.
using System.Collections.Generic;

namespace InAppPurchases
{
    public enum PurchaseStatus
    {
        /// <summary>Not bought (yet): what a purchase reads as before a store answers.</summary>
        Unknown = 0,
        Purchased,
        Canceled,
        Failed,
        Unavailable,
        /// <summary>Bought, as 047's spin purchase names it.</summary>
        Completed = Purchased
    }

    public enum PurchaseError
    {
        None = 0,
        Unknown,
        Pending,
        AlreadyOwned,
        PaymentNotAllowed,
    }

    public abstract class Purchase
    {
        public string ProductName { get; set; }

        public PurchaseStatus Status { get; set; }

        public PurchaseError Error { get; set; }

        public string ErrorDescription { get; set; }

        public SkuType SkuType { get; set; }

        public bool AutoRenewableSubscription { get; set; }

        public abstract PurchaseType PurchaseType { get; }

        /// <summary>Whether the purchase carries what the game's server needs to verify it.</summary>
        public abstract bool IsValid { get; }

        /// <summary>The keys of GetValues that identify this purchase.</summary>
        public abstract string[] GetUniqueKeys();

        /// <summary>The values the game's server verifies the purchase with.</summary>
        public abstract IDictionary<string, string> GetValues();

        public override string ToString()
        {
            var text = $"ProductName: {ProductName}, Status: {Status}, PurchaseType: {PurchaseType}, SkuType: {SkuType}";
            if (Error != PurchaseError.None)
                text += $", Error: {Error}";
            if (!string.IsNullOrEmpty(ErrorDescription))
                text += $", ErrorDescription: {ErrorDescription}";
            return text;
        }
    }
}
