/*
 * Both methods pick the pinata or classic variant by the PiggyBankDynamicBackground segment flag
 * and create the view through UIFactory. When creation gives null or the token was cancelled, they
 * return null and dispose any view already made. Pinata views are wrapped in presenters from the
 * presenter factory, while the classic popup serves as its own popup view with a break animator
 * built around it. The indicator path also builds the promotion badge into the button's promo
 * container and drops the button when that fails.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.PiggyBank.View.Indicator;
using BRITEVEX.PiggyBank.View.Pinata;
using BRITEVEX.PiggyBank.View.Utils;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Segmentation.API;
using SF.Common.View;

namespace BRITEVEX.PiggyBank.View.Factory
{
    /// <summary>
    /// Builds the piggy bank's views: the pinata popup and button while the player's segment has the two piggies
    /// (the same flag that makes PiggyBankServiceApi ask for both), the classic popup and button otherwise.
    /// </summary>
    public class PiggyBankViewFactory : IPiggyBankViewFactory
    {
        private readonly UIFactory _uiFactory;
        private readonly IPresenterFactory _presenterFactory;
        private readonly IFeatureProvider _featureProvider;
        private readonly CreatePiggyPromoViewCommand _createPromoViewCommand;

        public PiggyBankViewFactory(UIFactory uiFactory, IPresenterFactory presenterFactory, IFeatureProvider featureProvider,
            CreatePiggyPromoViewCommand createPromoViewCommand)
        {
            _uiFactory = uiFactory;
            _presenterFactory = presenterFactory;
            _featureProvider = featureProvider;
            _createPromoViewCommand = createPromoViewCommand;
        }

        /// <summary>
        /// Read on every use, so the popup and the indicator each pick their variant at call time,
        /// and a flag change between calls switches it.
        /// </summary>
        private bool IsPinata => _featureProvider.IsSegmentIdEnabled(GameFeature.PiggyBankDynamicBackground);

        public async Task<PiggyBankViewFactoryResult> CreatePiggyView(CancellationToken stopToken)
        {
            if (IsPinata)
            {
                var pinataPopup = await _uiFactory.CreateAndInitializeAsync<PiggyPinataPopup>(stopToken);
                // Checked after the await, so a popup that finished after cancellation is disposed
                // rather than returned.
                if (stopToken.IsCancellationRequested || pinataPopup == null)
                {
                    pinataPopup?.Dispose();
                    return null;
                }
                // Both presenters wrap the same pinata popup: one drives the popup, the other
                // plays the break animation.
                return new PiggyBankViewFactoryResult
                {
                    PopupView = _presenterFactory.Create<PiggyPinataPopupPresenter, IPiggyPinataPopup>(pinataPopup),
                    BreakAnimator = _presenterFactory.Create<PinataBreakPresenter, IPiggyPinataBreakAnimation>(pinataPopup)
                };
            }

            var popup = await _uiFactory.CreateAndInitializeAsync<BuyBreakPiggyBankPopup>(stopToken);
            if (stopToken.IsCancellationRequested || popup == null)
            {
                popup?.Dispose();
                return null;
            }
            // The classic popup itself serves as IBuyBreakPiggyBankPopup, and PigBreakAnimator
            // wraps it.
            return new PiggyBankViewFactoryResult { PopupView = popup, BreakAnimator = new PigBreakAnimator(popup) };
        }

        public async Task<PiggyIndicatorViewFactoryResult> CreatePiggyIndicator(CancellationToken stopToken)
        {
            // Each branch assigns both locals, and each returns before reaching the promo step if
            // it fails.
            IPiggyBankIndicator indicator;
            Monosyne.Scene.V3.ContainerNode promoContainer;
            if (IsPinata)
            {
                var pinataButton = await _uiFactory.CreateAndInitializeAsync<PiggyPinataButtonView>(stopToken);
                if (stopToken.IsCancellationRequested || pinataButton == null)
                {
                    pinataButton?.Dispose();
                    return null;
                }
                indicator = _presenterFactory.Create<PiggyPinataButtonViewPresenter, IPiggyPinataButton>(pinataButton);
                promoContainer = pinataButton.PromoContainer;
            }
            else
            {
                var button = await _uiFactory.CreateAndInitializeAsync<PiggyBankButtonView>(stopToken);
                if (stopToken.IsCancellationRequested || button == null)
                {
                    button?.Dispose();
                    return null;
                }
                indicator = button;
                promoContainer = button.PromoContainer;
            }

            // The promo is placed in the button's container, so the button has to exist first.
            var promo = await _createPromoViewCommand.Execute(stopToken, promoContainer);
            if (promo == null)
            {
                // Disposing the indicator's view keeps the button made above from outliving a
                // failed promo.
                indicator.IndicatorView.Dispose();
                return null;
            }
            return new PiggyIndicatorViewFactoryResult { Indicator = indicator, Promo = promo };
        }
    }
}
