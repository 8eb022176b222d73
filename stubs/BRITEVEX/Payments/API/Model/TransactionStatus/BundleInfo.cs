// Stand-in for the payments framework's bundle of a purchase (BRITEVEX.Payments.API.Model.TransactionStatus.BundleInfo).
namespace BRITEVEX.Payments.API.Model.TransactionStatus
{
    public class BundleInfo
    {
        public double quantity;
    }
}
