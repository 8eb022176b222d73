/*
 * Shows the tickets amount from a DOORS_TICKETS benefit. The view must implement
 * IDoorsTicketsBenefitIndication, or the cast throws InvalidCastException.
 */
namespace BRITEVEX.FeatureOffer.View.Customizers.BenefitIndication {
  using System;
  using PaymentPageTemplate.API.Model.Benefits;
  using SF.Common.Model;
  using BRITEVEX.Shared.Benefits;

  public class FeatureOfferDoorsTicketsIndicationCustomizer : IFeatureOfferBenefitIndicationCustomizer {
    public SkuId SupportedSku => SkuId.DOORS_TICKETS;

    public void Customize(PaymentPageTemplateBenefitModel benefitModel, IFeatureOfferBenefitIndicationHolderView view) {
      var benefitData = benefitModel.GetBenefitData<PaymentPageTemplateBenefitDataDoorsTicketsModel>();
      // The amount is narrowed with Convert.ToInt32 for the view setter, which throws
      // OverflowException if it lies outside the int range.
      var ticketsAmount = benefitData.TicketsAmount;

      ((IDoorsTicketsBenefitIndication)view).SetDoorsTicketsAmount(Convert.ToInt32(ticketsAmount));
    }
  }
}
