// Stand-in for the framework's transaction status (BRITEVEX.Payments.API.Model.TransactionStatusResponse): the server's
// answer for a verified purchase: its result, the player's new balance and what was bought.
namespace BRITEVEX.Payments.API.Model
{
    public class TransactionStatusResponse
    {
        public string result;

        public double? balance;

        public PurchaseSpecificInfo PurchaseSpecificInfo { get; set; }
    }
}
