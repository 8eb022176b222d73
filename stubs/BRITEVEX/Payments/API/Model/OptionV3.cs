// Stand-in for the payment server's page option (BRITEVEX.Payments.API.Model.OptionV3): what it costs, in which
// currency, the page attribute that buys it, and the bundle it grants.
namespace BRITEVEX.Payments.API.Model
{
    public class OptionV3
    {
        public double cost;
        /// <summary>The price before a discount (094's extra picks show it crossed out when above 0).</summary>
        public double oldCost;
        public long pageAttributeId;
        public CurrencyId currencyId;
        public OptionBundleV3 bundle;
    }
}
