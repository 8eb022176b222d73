/*
 * Switches the cards indication on or off from a SLOTO_CARDS benefit. Real card data hides the
 * club indication and shows the rareness, count and total count. A missing model hides the cards
 * indication instead.
 */
namespace BRITEVEX.FeatureOffer.View.Customizers.BenefitIndication {
  using PaymentPageTemplate.API.Model.Benefits;
  using SF.Common.Model;
  using BRITEVEX.Shared.Benefits;

  public class FeatureOfferSlotoCardsIndicationCustomizer : IFeatureOfferBenefitIndicationCustomizer {
    public SkuId SupportedSku => SkuId.SLOTO_CARDS;

    public void Customize(PaymentPageTemplateBenefitModel benefitModel, IFeatureOfferBenefitIndicationHolderView view) {
      var dataModel = benefitModel.GetBenefitData<PaymentPageTemplateBenefitDataSlotoCardsModel>();

      // A null result and the Empty sentinel both count as no cards. On the card path the view
      // must implement both the club and the cards interfaces.
      if ((dataModel != null) && (dataModel != PaymentPageTemplateBenefitDataSlotoCardsModel.Empty)) {
        ((ISlotoClubBenefitIndication)view).HideSlotoClubIndication();
        ((ISlotoCardsBenefitIndication)view).ShowSlotoCards(dataModel.Rareness, dataModel.Count, dataModel.TotalCount);
      } else {
        ((ISlotoCardsBenefitIndication)view).HideSlotoCardsIndication();
      }
    }
  }
}
