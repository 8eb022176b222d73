/*
 * Fills a single-price buy popup: the offer model's payment option is turned into a signed price
 * string by the injected currency formatter and handed to the view, together with the flag saying
 * whether that option can be bought with SlotoBucks. The model, the benefit indication customizer
 * and the dynamic asset customizers go straight to the shared popup base, so SetViewComponents is
 * the only work this class adds.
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
  public class FeatureOfferBuyPopupPresenter : FeatureOfferPopupPresenterBase <FeatureOfferBuyPopup>
  {
    private readonly ICurrencyFormatter _currencyFormatter;

    /// <summary>
    /// The fixed name string is the only value this constructor adds to what the base receives; the
    /// currency formatter is kept for SetViewComponents.
    /// </summary>
    public FeatureOfferBuyPopupPresenter(PresenterParameters parameters, FeatureOfferModel featureOfferModel, IFeatureOfferBenefitIndicationHolderCustomizer featureOfferBenefitIndicationHolderCustomizer, IEnumerable<IFeatureOfferDynamicAssetsCustomizer> featureDynamicAssetsCustomizers, ICurrencyFormatter currencyFormatter) : 
      base(parameters, featureOfferModel, featureOfferBenefitIndicationHolderCustomizer, featureDynamicAssetsCustomizers, "FeatureOfferBuyPopupPresenter")
    {
      _currencyFormatter = currencyFormatter;
    }

    public override void SetViewComponents()
    {
      View.SetPrice(_currencyFormatter.FormatCostWithSign(FeatureOfferModel.PaymentOption));
      // PaymentOption is dereferenced here, so the model must hold a payment option before this
      // method runs.
      View.SetSlotoBucksLabel(FeatureOfferModel.PaymentOption.CanBePurchaseWithSlotoBucks);
    }
  }
}
