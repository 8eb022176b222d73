/*
 * Wraps a payment page template and exposes, as flat properties, the first option of the first
 * card of the first card holder, that card's benefits and the page's dynamic UI asset id.
 */
using PaymentPageTemplate.API.Model;
using PaymentPageTemplate.API.Model.Benefits;

namespace BRITEVEX.RestoreYourBalance.Model
{
    public class RestoreYourBalancePaymentPageTemplateModel
    {
        private readonly PaymentPageTemplateModel            _paymentPage;
        private readonly PaymentPageTemplateOptionModel      _paymentOption;

        public RestoreYourBalancePaymentPageTemplateModel(PaymentPageTemplateModel paymentPage)
        {
            _paymentPage = paymentPage;
            // The option is picked once here, so a page with no card holders, cards or options
            // throws at construction rather than on property access.
            _paymentOption = paymentPage.CardHolders[0].Cards[0].Options[0];
        }

        public PaymentPageTemplateOptionModel              PaymentOption     => _paymentOption;
        public double                                      Cost              => _paymentOption.Cost;
        public string                                      MobileProductName => _paymentOption.MobileProductName;
        public int                                         OptionId          => _paymentOption.OptionId;
        public long                                        PageAttributeId   => _paymentOption.PageAttributeId;
        public int                                         PageId            => _paymentOption.PaymentPageId;
        /// <summary>
        /// Reads the first main benefit on each access and narrows its SKU id to int.
        /// </summary>
        public int                                         SkuId             => (int) _paymentOption.MainBenefits[0].SkuId;
        public PaymentPageTemplateBenefitModel[]           BenefitModels     => _paymentPage.CardHolders[0].Cards[0].Benefits;
        public string                                      AssetId           => _paymentPage.DynamicUi.AssetId;

        /// <summary>
        /// Always returns an empty string.
        /// </summary>
        public string GetBackgroundUrl()
        {
            return string.Empty;
        }
    }
}
