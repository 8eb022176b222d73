// Stand-in for the framework's payment extras (BRITEVEX.Payments.API.Model): the server's transaction status of a payment.
namespace BRITEVEX.Payments.API.Model
{
    public class PaymentExtra
    {
        public TransactionStatusResponse TransactionStatusResponse { get; set; }

        /// <summary>The transaction the purchase was made over.</summary>
        public string TransactionId { get; set; }
    }
}
