// Stand-in for the framework's payment flow result (BRITEVEX.Payments.API.Model.Result.PaymentFlowResult): how a purchase flow
// ended and, when it was paid, the payment (the store's transaction and what the server answered for it).
using BRITEVEX.Payments.API.Model;

namespace BRITEVEX.Payments.API.Model.Result
{
    public class PaymentFlowResult
    {
        public PaymentFlowResult(PaymentFlowStatus status, Payment payment = null)
        {
            Status = status;
            Payment = payment;
        }

        public PaymentFlowStatus Status { get; }

        public Payment Payment { get; }

        /// <summary>The transaction the purchase opened at the payment service (null: none was asked).</summary>
        public CreateTransactionResult CreateTransactionResult { get; set; }
    }
}
