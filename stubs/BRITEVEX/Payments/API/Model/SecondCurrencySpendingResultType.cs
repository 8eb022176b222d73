// Stand-in for the framework's second-currency purchase results (BRITEVEX.Payments.API.Model.SecondCurrencySpendingResultType):
// OK when the purchase went through, Failed when it did not.
namespace BRITEVEX.Payments.API.Model
{
    public enum SecondCurrencySpendingResultType
    {
        Failed,
        OK
    }
}
