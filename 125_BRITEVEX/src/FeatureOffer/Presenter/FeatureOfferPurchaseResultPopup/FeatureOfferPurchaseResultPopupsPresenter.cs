/*
 * Sends the benefits of a finished purchase to the injected benefit indication customizer,
 * together with this presenter's result popups view. No popup content is built here; the
 * customizer does all of that work on the view.
 */
using System.Collections.Generic;
using PaymentPageTemplate.API.Model.Benefits;
using BRITEVEX.FeatureOffer.View;
using BRITEVEX.FeatureOffer.View.Customizers.BenefitIndication;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.FeatureOffer.Presenter.FeatureOfferPurchaseResultPopup
{
  public class FeatureOfferPurchaseResultPopupsPresenter : PresenterBase<FeatureOfferPurchaseResultPopups>
  {
    private readonly IFeatureOfferBenefitIndicationHolderCustomizer _featureOfferBenefitIndicationHolderCustomizer;

    public FeatureOfferPurchaseResultPopupsPresenter(PresenterParameters parameters, IFeatureOfferBenefitIndicationHolderCustomizer featureOfferBenefitIndicationHolderCustomizer) : base(parameters)
    {
      _featureOfferBenefitIndicationHolderCustomizer = featureOfferBenefitIndicationHolderCustomizer;
    }

    /// <summary>
    /// The benefits and the view are passed on without checks, so an empty sequence or a view that
    /// isn't set yet reaches the customizer unchanged.
    /// </summary>
    public void CustomizeBenefits(IEnumerable<PaymentPageTemplateBenefitModel> benefits)
    {
      _featureOfferBenefitIndicationHolderCustomizer.Customize(benefits, View);
    }
  }
}
