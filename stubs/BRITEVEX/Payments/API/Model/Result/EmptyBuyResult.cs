// Stand-in for the framework's empty purchase result (BRITEVEX.Payments.API.Model.Result.EmptyBuyResult): nothing was
// bought.
namespace BRITEVEX.Payments.API.Model.Result
{
    public sealed class EmptyBuyResult : BuyResultBase
    {
        public static readonly EmptyBuyResult Instance = new EmptyBuyResult();

        private EmptyBuyResult()
        {
        }
    }
}
