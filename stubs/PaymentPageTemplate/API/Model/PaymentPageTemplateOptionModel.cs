// Stand-in for the framework's payment page option (PaymentPageTemplate.API.Model.PaymentPageTemplateOptionModel): one
// offer a payment page shows: its page attribute (the offer's id at the payment service; 0 is no offer), its price and
// the currency it is paid in, its price before a sale (and the store product that sells it).
using Newtonsoft.Json;
using PaymentPageTemplate.API.Model.Benefits;

namespace PaymentPageTemplate.API.Model
{
    public class PaymentPageTemplateOptionModel
    {
        [JsonProperty("pageAttributeId")]
        public int PageAttributeId { get; set; }

        /// <summary>The option's id on its page.</summary>
        [JsonProperty("optionId")]
        public int OptionId { get; set; }

        [JsonProperty("cost")]
        public double Cost { get; set; }

        [JsonProperty("currencyId")]
        public BRITEVEX.Payments.API.Model.CurrencyId CurrencyId { get; set; }

        /// <summary>The price before the sale (0 when there is none).</summary>
        [JsonProperty("oldCost")]
        public double OldCost { get; set; }

        /// <summary>The product the device's store sells for the option (a real-money option).</summary>
        [JsonProperty("mobileProductName")]
        public string MobileProductName { get; set; }

        /// <summary>The payment page the option belongs to.</summary>
        [JsonProperty("paymentPageId")]
        public int PaymentPageId { get; set; }

        /// <summary>What the option gives besides its price's worth, by SKU.</summary>
        [JsonProperty("mainBenefits")]
        public PaymentPageTemplateBenefitModel[] MainBenefits { get; set; } = new PaymentPageTemplateBenefitModel[0];

        /// <summary>The data of the main benefits that are of the kind T.</summary>
        /// <summary>What the option costs in other currencies, by currency.</summary>
        [JsonProperty("optionalPrices")]
        public System.Collections.Generic.Dictionary<BRITEVEX.Payments.API.Model.CurrencyId, OptionalPrice> OptionalPrices { get; set; } =
            new System.Collections.Generic.Dictionary<BRITEVEX.Payments.API.Model.CurrencyId, OptionalPrice>();

        /// <summary>No option (a lookup that found none).</summary>
        public static readonly PaymentPageTemplateOptionModel Empty = new PaymentPageTemplateOptionModel();

        /// <summary>Whether the option has a price in the second currency (gems).</summary>
        [JsonIgnore]
        public bool CanBePurchasedWithSecondCurrency => OptionalPrices.ContainsKey(BRITEVEX.Payments.API.Model.CurrencyId.SecondCurrency);

        /// <summary>Whether the option has a price in the bonus currency (SlotoBucks) for checkout.</summary>
        [JsonIgnore]
        public bool CanBePurchaseWithSlotoBucks => OptionalPrices.ContainsKey(BRITEVEX.Payments.API.Model.CurrencyId.SlotoBucks);

        public T[] GetMainBenefits<T>() where T : class =>
            System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Where(System.Linq.Enumerable.Select(MainBenefits, b => b.GetBenefitData<T>()), d => d != null));
    }
}
