/*
 * Fills a single-price buy popup for the doors tickets offer: the payment option from the offer
 * model is formatted with its currency sign and passed to the view, together with the SlotoBucks
 * purchase flag. It drives the same FeatureOfferBuyPopup view type as the plain buy presenter and
 * sets it up the same way. Its only difference is the name string it hands to the shared base.
 */
using System.Collections.Generic;
using PaymentPageTemplate.API;
using BRITEVEX.FeatureOffer.Model;
using BRITEVEX.FeatureOffer.View;
using BRITEVEX.FeatureOffer.View.Customizers.BenefitIndication;
using BRITEVEX.FeatureOffer.View.Customizers.DynamicAssets;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.FeatureOffer.Presenter.FeatureOfferPopup
{
  public class FeatureOfferDoorsTicketsBuyPopupPresenter : FeatureOfferPopupPresenterBase <FeatureOfferBuyPopup>
  {
    private readonly ICurrencyFormatter _currencyFormatter;

    /// <summary>
    /// All collaborators except the currency formatter go to the base together with this class's
    /// own name string, which sets it apart from the plain buy presenter.
    /// </summary>
    public FeatureOfferDoorsTicketsBuyPopupPresenter(PresenterParameters parameters, FeatureOfferModel featureOfferModel, IFeatureOfferBenefitIndicationHolderCustomizer featureOfferBenefitIndicationHolderCustomizer, IEnumerable<IFeatureOfferDynamicAssetsCustomizer> featureDynamicAssetsCustomizers, ICurrencyFormatter currencyFormatter) : 
      base(parameters, featureOfferModel, featureOfferBenefitIndicationHolderCustomizer, featureDynamicAssetsCustomizers, "FeatureOfferDoorsTicketsBuyPopupPresenter")
    {
      _currencyFormatter = currencyFormatter;
    }

    public override void SetViewComponents()
    {
      View.SetPrice(_currencyFormatter.FormatCostWithSign(FeatureOfferModel.PaymentOption));
      // This reads PaymentOption a second time, so the model's payment option must already be set
      // when the view components are filled.
      View.SetSlotoBucksLabel(FeatureOfferModel.PaymentOption.CanBePurchaseWithSlotoBucks);
    }
  }
}
