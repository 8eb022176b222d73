/*
 * Shows the club points of a SLOTO_CLUB benefit on a view that implements
 * ISlotoClubBenefitIndication. The points are read straight from the benefit's club data model.
 */
namespace BRITEVEX.FeatureOffer.View.Customizers.BenefitIndication {
  using PaymentPageTemplate.API.Model.Benefits;
  using SF.Common.Model;
  using BRITEVEX.Shared.Benefits;

  public class FeatureOfferSlotoClubIndicationCustomizer : IFeatureOfferBenefitIndicationCustomizer {
    public SkuId SupportedSku => SkuId.SLOTO_CLUB;

    public void Customize(PaymentPageTemplateBenefitModel benefitModel, IFeatureOfferBenefitIndicationHolderView view) {
      var points = benefitModel.GetBenefitData<PaymentPageTemplateBenefitDataSlotoClubModel>().Points;

      ((ISlotoClubBenefitIndication)view).ShowSlotoClubIndication(points);
    }
  }
}
