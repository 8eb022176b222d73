// Stand-in for the payments framework's transaction status with bundles (BRITEVEX.Payments.API.Model.TransactionStatus.ITransactionStatusModelV3):
// a purchase that gave several bundles, each with its quantity.
using SF.Common.Model;

namespace BRITEVEX.Payments.API.Model.TransactionStatus
{
    public interface ITransactionStatusModelV3 : ITransactionStatusModel
    {
        bool IsBundlePresent(SkuId bundleId);

        BundleInfo GetBundleInfo(SkuId bundleId);
    }
}
