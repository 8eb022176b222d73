// Stand-in for the framework's payment page kinds (BRITEVEX.Payments.API.Model.PaymentPageType). 009's
// IPowerUpConfiguration names one; no part in the build names a member yet.
namespace BRITEVEX.Payments.API.Model
{
    public enum PaymentPageType
    {
    }
}
