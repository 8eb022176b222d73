/*
 * Shows the amount of a SECOND_CURRENCY benefit on a view that implements
 * ISecondCurrencyBenefitIndication. Only when the benefit has a discount does it also pass the
 * earlier amount and the discount percentage.
 */
namespace BRITEVEX.FeatureOffer.View.Customizers.BenefitIndication {
  using PaymentPageTemplate.API.Model.Benefits;
  using SF.Common.Model;
  using BRITEVEX.Shared.Benefits;

  public class FeatureOfferSecondCurrencyIndicationCustomizer : IFeatureOfferBenefitIndicationCustomizer {
    public SkuId SupportedSku => SkuId.SECOND_CURRENCY;

    public void Customize(PaymentPageTemplateBenefitModel benefitModel, IFeatureOfferBenefitIndicationHolderView view) {
      var benefitData = benefitModel.GetBenefitData<PaymentPageTemplateBenefitDataSecondCurrencyModel>();
      ((ISecondCurrencyBenefitIndication)view).SetSecondCurrencyAmount(benefitData.Amount);
      // Without a discount, the view receives no discount call at all.
      if (benefitData.HasDiscount) {
        ((ISecondCurrencyBenefitIndication)view).SetSecondCurrencyDiscount(benefitData.WasAmount, benefitData.DiscountPercentage);
      }
    }
  }
}
