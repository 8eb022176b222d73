// Stand-in for the payment page template library's currency formatter (PaymentPageTemplate.API.CurrencyFormatter): a
// real-money price (currency 0 or Real) in dollars with two decimals ("$4.99"); a price in one of the game's currencies
// is its amount and the currency's name ("250 Gems").
using System.Globalization;
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Payments.API.Model;
using PaymentPageTemplate.API.Model;

namespace PaymentPageTemplate.API
{
    public class CurrencyFormatter : ICurrencyFormatter
    {
        public string FormatCostWithSign(PaymentPageTemplateOptionModel option) =>
            option == null ? string.Empty : FormatWithSign(option.Cost, (int)option.CurrencyId);

        public string FormatWithSign(double cost, int currencyId)
        {
            if (currencyId == 0 || currencyId == (int)CurrencyId.Real)
                return "$" + cost.ToString("0.00", CultureInfo.InvariantCulture);
            return cost.ToString("0.##", CultureInfo.InvariantCulture) + " " + (CurrencyId)currencyId;
        }

        public string FormatWithSign(double cost, CurrencyId currencyId) => FormatWithSign(cost, (int)currencyId);
    }

    public class CurrencyFormatterModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<CurrencyFormatter>().As<ICurrencyFormatter>().SingleInstance();
        }
    }
}
