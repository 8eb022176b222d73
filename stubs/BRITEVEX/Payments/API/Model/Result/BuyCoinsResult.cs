// Stand-in for the framework's coins purchase result (BRITEVEX.Payments.API.Model.Result.BuyCoinsResult): the coins
// bought and what came with them.
namespace BRITEVEX.Payments.API.Model.Result
{
    public class BuyCoinsResult : BuyResultBase
    {
        public static readonly BuyCoinsResult Empty = new BuyCoinsResult();

        public double PurchasedAmount { get; set; }

        public TransactionAdditionalInfo AdditionalInfo { get; set; } = new TransactionAdditionalInfo();
    }
}
