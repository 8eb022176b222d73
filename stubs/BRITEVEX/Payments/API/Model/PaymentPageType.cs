// Stand-in for the framework's payment page kinds (BRITEVEX.Payments.API.Model.PaymentPageType). 009's
// IPowerUpConfiguration names one; NULL is none.
namespace BRITEVEX.Payments.API.Model
{
    public enum PaymentPageType
    {
        NULL
    }
}
