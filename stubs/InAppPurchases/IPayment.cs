// Stand-in for the in-app purchases framework's payment (InAppPurchases.IPayment<TExtra>): a store purchase with how the
// game's server verified it, and what the server answered for it (Extra).
namespace InAppPurchases
{
    public interface IPayment<out TExtra>
    {
        /// <summary>The store's purchase; null when the store was not reached.</summary>
        Purchase Purchase { get; }

        VerifyStatus VerifyStatus { get; }

        TExtra Extra { get; }
    }
}
