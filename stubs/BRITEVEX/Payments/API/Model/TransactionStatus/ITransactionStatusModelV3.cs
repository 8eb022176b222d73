// Stand-in for the payments framework's transaction status with bundles (BRITEVEX.Payments.API.Model.TransactionStatus.ITransactionStatusModelV3):
// a purchase that gave several bundles, each with its quantity.
using SF.Common.Model;

namespace BRITEVEX.Payments.API.Model.TransactionStatus
{
    public interface ITransactionStatusModelV3 : ITransactionStatusModel
    {
        /// <summary>The loyalty (trs) points the purchase gave.</summary>
        long SrPoints { get; }

        bool IsBundlePresent(SkuId bundleId);

        BundleInfo GetBundleInfo(SkuId bundleId);
    }
}
