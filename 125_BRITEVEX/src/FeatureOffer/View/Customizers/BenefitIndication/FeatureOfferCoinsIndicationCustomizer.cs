/*
 * Fills the coins indication from a COINS benefit by passing on the amount from its coins data
 * model. The view must implement ICoinsBenefitIndication, or the cast throws InvalidCastException.
 */
namespace BRITEVEX.FeatureOffer.View.Customizers.BenefitIndication {
  using PaymentPageTemplate.API.Model.Benefits;
  using SF.Common.Model;
  using BRITEVEX.Shared.Benefits;

  public class FeatureOfferCoinsIndicationCustomizer : IFeatureOfferBenefitIndicationCustomizer {
    public SkuId SupportedSku => SkuId.COINS;

    public void Customize(PaymentPageTemplateBenefitModel benefitModel, IFeatureOfferBenefitIndicationHolderView view) {
      var benefitData = benefitModel.GetBenefitData<PaymentPageTemplateBenefitDataCoinsModel>();
      ((ICoinsBenefitIndication)view).SetCoinsAmount(benefitData.Amount);
    }
  }
}
