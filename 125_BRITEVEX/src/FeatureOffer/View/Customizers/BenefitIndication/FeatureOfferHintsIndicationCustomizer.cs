/*
 * Shows the hints amount from a HINTS benefit. The view must implement IHintsBenefitIndication, or
 * the cast throws InvalidCastException.
 */
namespace BRITEVEX.FeatureOffer.View.Customizers.BenefitIndication {
  using System;
  using PaymentPageTemplate.API.Model.Benefits;
  using SF.Common.Model;
  using BRITEVEX.Shared.Benefits;

  public class FeatureOfferHintsIndicationCustomizer : IFeatureOfferBenefitIndicationCustomizer {
    public SkuId SupportedSku => SkuId.HINTS;

    public void Customize(PaymentPageTemplateBenefitModel benefitModel, IFeatureOfferBenefitIndicationHolderView view) {
      var benefitData = benefitModel.GetBenefitData<PaymentPageTemplateBenefitDataHintsModel>();
      // Convert.ToInt32 narrows the amount for the setter and throws OverflowException if it does
      // not fit in an int.
      var hintsAmount = benefitData.HintsAmount;

      ((IHintsBenefitIndication)view).SetHintsAmount(Convert.ToInt32(hintsAmount));
    }
  }
}
