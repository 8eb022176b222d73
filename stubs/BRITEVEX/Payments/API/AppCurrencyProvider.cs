// Stand-in for the framework's app currency (BRITEVEX.Payments.API.AppCurrencyProvider): the sign of the currency the
// store's real-money prices are in; prices are in dollars, as the currency formatter (PaymentPageTemplate.API.CurrencyFormatter) gives them.
namespace BRITEVEX.Payments.API
{
    public static class AppCurrencyProvider
    {
        public static string CurrencyAsSign => "$";
    }
}
