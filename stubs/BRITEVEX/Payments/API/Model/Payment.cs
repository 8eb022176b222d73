// Stand-in for the framework's payment (BRITEVEX.Payments.API.Model.Payment): a paid transaction: its id, and what the
// server's transaction status said of it (Extra).
namespace BRITEVEX.Payments.API.Model
{
    public class Payment
    {
        public Payment(string transactionId, PaymentExtra extra)
        {
            TransactionId = transactionId;
            Extra = extra;
        }

        public string TransactionId { get; }

        public PaymentExtra Extra { get; }
    }
}
