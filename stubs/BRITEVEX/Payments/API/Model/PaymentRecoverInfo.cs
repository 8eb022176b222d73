// Stand-in for the payments framework's recovered purchase (BRITEVEX.Payments.API.Model.PaymentRecoverInfo): a purchase
// paid earlier whose goods are handed over now.
using BRITEVEX.Payments.API.Model.TransactionStatus;

namespace BRITEVEX.Payments.API.Model
{
    public class PaymentRecoverInfo
    {
        public ITransactionStatusModel Status { get; set; }
    }
}
