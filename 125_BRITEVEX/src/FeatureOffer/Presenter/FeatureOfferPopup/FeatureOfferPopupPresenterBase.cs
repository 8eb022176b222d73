/*
 * Shared base for feature offer popup presenters. It holds the offer model, one benefit indication
 * customizer and a set of dynamic assets customizers, and names its logger after the subclass.
 * Subclasses fill the view in SetViewComponents. CustomizeDynamicAssets and CustomizeBenefits
 * apply the injected customizers to that same view, which must also implement the interfaces they
 * cast it to. Dynamic asset customizing is skipped for offers whose template has no dynamic UI.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.Presenters.Presenter;
using PaymentPageTemplate.API.Model;
using PaymentPageTemplate.API.Model.Benefits;
using BRITEVEX.Shared.Benefits;
using BRITEVEX.FeatureOffer.API;
using BRITEVEX.FeatureOffer.Interfaces;
using BRITEVEX.FeatureOffer.Model;
using BRITEVEX.FeatureOffer.View;
using BRITEVEX.FeatureOffer.View.FeatureOfferPopup;
using BRITEVEX.FeatureOffer.View.Customizers.BenefitIndication;
using BRITEVEX.FeatureOffer.View.Customizers.DynamicAssets;
using System.Collections.Generic;
using System.Linq;
using XLog;

namespace BRITEVEX.FeatureOffer.Presenter.FeatureOfferPopup
{
    public abstract class FeatureOfferPopupPresenterBase<TViewType> : PresenterBase<TViewType>, IFeatureOfferPopupPresenter
        where TViewType : class, IFeatureOfferPopup, IPresenterView
    {
        private readonly IFeatureOfferBenefitIndicationHolderCustomizer _featureOfferBenefitIndicationHolderCustomizer;
        private readonly IEnumerable<IFeatureOfferDynamicAssetsCustomizer> _featureDynamicAssetsCustomizers;

        protected readonly FeatureOfferModel FeatureOfferModel;
        protected readonly Logger Log;

        #region Code

        public abstract void SetViewComponents();

        /// <summary>
        /// loggerType is the subclass name that each derived presenter passes through nameof, so
        /// log lines identify the concrete presenter.
        /// </summary>
        protected FeatureOfferPopupPresenterBase(PresenterParameters parameters, FeatureOfferModel featureOfferModel, IFeatureOfferBenefitIndicationHolderCustomizer featureOfferBenefitIndicationHolderCustomizer, IEnumerable<IFeatureOfferDynamicAssetsCustomizer> featureDynamicAssetsCustomizers, string loggerType) : base(parameters)
        {
            FeatureOfferModel = featureOfferModel;
            _featureOfferBenefitIndicationHolderCustomizer = featureOfferBenefitIndicationHolderCustomizer;
            _featureDynamicAssetsCustomizers = featureDynamicAssetsCustomizers;

            Log = LogManager.Default.GetLogger(loggerType);
        }

        public Task CustomizeDynamicAssets(CancellationToken stopToken)
        {
            // Reference comparison with the Empty instance, which DynamicUi returns when the
            // offer's template is empty.
            if (FeatureOfferModel.DynamicUi == PaymentPageTemplateDynamicUiModel.Empty)
            {
                return Task.CompletedTask;
            }

            var foundCustomizer = GetDynamicAssetsCustomizer();

            // Returns a completed task when no customizer is found. The view must implement the
            // customizable interface or the cast throws.
            return foundCustomizer?.Customize((IFeatureOfferDynamicAssetsCustomizable)View, FeatureOfferModel.DynamicUi.AssetId, stopToken) ?? Task.CompletedTask;
        }

        public void CustomizeBenefits(IEnumerable<PaymentPageTemplateBenefitModel> benefits)
        {
            // The view is cast directly, so a view that does not implement
            // IFeatureOfferBenefitIndicationHolderView throws InvalidCastException.
            _featureOfferBenefitIndicationHolderCustomizer.Customize(benefits, (IFeatureOfferBenefitIndicationHolderView)View);
        }

        /// <summary>
        /// Prefers a customizer registered for the exact offer type, then one for Default. For
        /// example, a Hints offer with only a Default customizer gets that one; with neither, an
        /// error is logged and null is returned.
        /// </summary>
        private IFeatureOfferDynamicAssetsCustomizer GetDynamicAssetsCustomizer()
        {
            var foundCustomizer = _featureDynamicAssetsCustomizers.FirstOrDefault(customizer => customizer.FeatureType == FeatureOfferModel.OfferType);

            if (foundCustomizer == null)
            {
                foundCustomizer = _featureDynamicAssetsCustomizers.FirstOrDefault(customizer => customizer.FeatureType == FeatureOfferType.Default);
                if (foundCustomizer == null)
                {
                    Log.Error($"IFeatureOfferDynamicAssetsCustomizer for {nameof(FeatureOfferModel.OfferType)} {FeatureOfferModel.OfferType} was not found, returning default.");
                }
            }

            return foundCustomizer;
        }

        #endregion
    }
}
