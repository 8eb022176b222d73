/*
 * Shows the pick amount from an EXTRA_PICKS benefit. The view must implement
 * IExtraPicksBenefitIndication, or the cast throws InvalidCastException.
 */
namespace BRITEVEX.FeatureOffer.View.Customizers.BenefitIndication {
  using System;
  using PaymentPageTemplate.API.Model.Benefits;
  using SF.Common.Model;
  using BRITEVEX.Shared.Benefits;

  public class FeatureOfferExtraPicksIndicationCustomizer : IFeatureOfferBenefitIndicationCustomizer {
    public SkuId SupportedSku => SkuId.EXTRA_PICKS;

    public void Customize(PaymentPageTemplateBenefitModel benefitModel, IFeatureOfferBenefitIndicationHolderView view) {
      var benefitData = benefitModel.GetBenefitData<PaymentPageTemplateBenefitDataExtraPicksModel>();
      // The setter takes an int, and Convert.ToInt32 throws OverflowException for values beyond
      // the int range.
      var extraPicksAmount = benefitData.PickAmount;

      ((IExtraPicksBenefitIndication)view).SetExtraPicksAmount(Convert.ToInt32(extraPicksAmount));
    }
  }
}
