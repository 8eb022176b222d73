// Stand-in for the framework's second-currency (gems) purchase result (BRITEVEX.Payments.API.Model.Result).
namespace BRITEVEX.Payments.API.Model.Result
{
    public class BuySecondCurrencyResult : BuyResultBase
    {
        public double PurchasedAmount { get; set; }

        public TransactionAdditionalInfo AdditionalInfo { get; set; } = new TransactionAdditionalInfo();
    }
}
