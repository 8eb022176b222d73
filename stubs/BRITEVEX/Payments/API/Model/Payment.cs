// Stand-in for the framework's payment (BRITEVEX.Payments.API.Model.Payment): a store transaction: its id, the store's
// purchase, how the server verified it, and what the server's transaction status said of it (Extra).
using InAppPurchases;

namespace BRITEVEX.Payments.API.Model
{
    public class Payment : IPayment<PaymentExtra>
    {
        public Payment(string transactionId, PaymentExtra extra)
            : this(transactionId, extra, null, VerifyStatus.Verified)
        {
        }

        public Payment(string transactionId, PaymentExtra extra, Purchase purchase, VerifyStatus verifyStatus)
        {
            TransactionId = transactionId;
            Extra = extra;
            Purchase = purchase;
            VerifyStatus = verifyStatus;
        }

        public string TransactionId { get; }

        public PaymentExtra Extra { get; }

        public Purchase Purchase { get; }

        public VerifyStatus VerifyStatus { get; }
    }
}
