// Stand-in for the framework's payment page option (BRITEVEX.Payments.API.Model.Option<T>): one offer of a payment page:
// its ids at the payment service, the store product that sells it, its price and currency, and what it gives (skuData).
namespace BRITEVEX.Payments.API.Model
{
    public class Option<T>
    {
        public int optionId;

        public int pageAttributeId;

        public string mobileProductName;

        public double cost;

        /// <summary>The status points the option gives (125/MegaBonus's boost-me offer shows them).</summary>
        public long srPoints;

        /// <summary>The page's default offer (the coins-per-dollar price falls back to it).</summary>
        public bool defaultOption;

        /// <summary>How many coins the offer gives.</summary>
        public long quantity;

        public CurrencyId currencyId;

        public SkuData<T> skuData = new SkuData<T>();

        /// <summary>What the option gives besides its price's worth (the extra benefits box shows them).</summary>
        public PaymentPageTemplate.API.Model.Benefits.PaymentPageTemplateBenefitModel[] mainBenefits =
            new PaymentPageTemplate.API.Model.Benefits.PaymentPageTemplateBenefitModel[0];

        /// <summary>What the option costs in other currencies (the bonus currency, SlotoBucks), by currency.</summary>
        public System.Collections.Generic.Dictionary<CurrencyId, PaymentPageTemplate.API.Model.OptionalPrice> optionalPrices =
            new System.Collections.Generic.Dictionary<CurrencyId, PaymentPageTemplate.API.Model.OptionalPrice>();

        /// <summary>Paid with the second currency (gems) rather than real money.</summary>
        public bool IsBuyingWithSecondCurrency => currencyId == CurrencyId.Gems;
    }
}
