// Stand-in for the payment page template library's currency formatter contract (PaymentPageTemplate.API): a price
// with its currency's sign.
using PaymentPageTemplate.API.Model;

namespace PaymentPageTemplate.API
{
    public interface ICurrencyFormatter
    {
        /// <summary>The option's cost in its currency.</summary>
        string FormatCostWithSign(PaymentPageTemplateOptionModel option);

        string FormatWithSign(double cost, int currencyId);

        string FormatWithSign(double cost, BRITEVEX.Payments.API.Model.CurrencyId currencyId);
    }
}
