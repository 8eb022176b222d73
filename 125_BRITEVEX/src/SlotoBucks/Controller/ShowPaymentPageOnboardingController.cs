/*
 * Shows the payment-page onboarding as a faded modal over the payment page, showing the current
 * currency balance, and completes with Unit.Nothing on every path. OnStart first subscribes to the
 * payment-page and store closed events, which only set _isPaymentPageClosed. It then waits for
 * remote assets, locks the view context and builds the view. If the page closed before the view is
 * ready, the view is discarded instead of shown. The view type depends on whether the SlotoStore
 * feature is enabled, and the subscriptions are released in OnStop.
 */
using EventBus;
using EventBus.Extensions;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.UI.ViewContext;
using SF.Common.View;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.SecondCurrency.API;
using BRITEVEX.Segmentation.API;
using BRITEVEX.SlotoBucks.Contracts;
using BRITEVEX.SlotoBucks.View;
using System;
using System.Threading.Tasks;

namespace BRITEVEX.SlotoBucks.Controller
{
    public class ShowPaymentPageOnboardingController : UIControllerWithResultBase
    {
        private readonly IRemoteAssetsHandler _remoteAssetsHandler;
        private readonly ISecondCurrencyBalanceService _balanceService;
        private readonly IEventBusSubscriber _eventBusSubscriber;
        private readonly IFeatureProvider _featureProvider;

        private string _assetTag;
        /// <summary>
        /// Checked only once, right before showing; a close during the modal display is not acted
        /// on here.
        /// </summary>
        private bool _isPaymentPageClosed;
        private IDisposable[] _subscriptions;

        public ShowPaymentPageOnboardingController(IUIFactory uiFactory, IOverlayFactory overlayFactory,
                                                   IRemoteAssetsHandler remoteAssetsHandler, ISecondCurrencyBalanceService balanceService,
                                                   IEventBusSubscriber eventBusSubscriber, IFeatureProvider featureProvider) : base(uiFactory, overlayFactory)
        {
            _remoteAssetsHandler = remoteAssetsHandler;
            _balanceService = balanceService;
            _eventBusSubscriber = eventBusSubscriber;
            _featureProvider = featureProvider;
        }

        public void WithAssetTag(string assetTag)
        {
            _assetTag = assetTag;
        }

        protected override void OnInitialize()
        {
        }

        protected override async void OnStart()
        {
            // Subscribing before the asset wait lets a close that happens during loading still
            // keep the view from appearing.
            _subscriptions = new IDisposable[]
            {
                _eventBusSubscriber.SubscribeSimple("PaymentPageTopic", "PaymentPageClosed", OnPaymentPageClosed),
                _eventBusSubscriber.SubscribeSimple("SlotoStoreEventBus.Topic", "SlotoStoreEventBus.ClosedEvent", OnSlotoStoreClosed)
            };

            // A failed asset load, or a controller that stopped while waiting, ends the run with
            // no UI.
            if (!await _remoteAssetsHandler.RequestAndWait(_assetTag, StopToken) || !IsControllerAlive)
            {
                Complete(Monosyne.Unit.Nothing);
                return;
            }

            using (var lockedContext = await ViewContext.Lock(StopToken))
            {
                if (!IsControllerAlive)
                {
                    Complete(Monosyne.Unit.Nothing);
                    return;
                }

                IOnboardingTutorialView onboardingTutorialView = await GetOnboardingTutorialView();

                // The view is disposed here because the using block below is never reached on this
                // path.
                if (!IsControllerAlive || onboardingTutorialView == null || _isPaymentPageClosed)
                {
                    onboardingTutorialView?.Dispose();
                    Complete(Monosyne.Unit.Nothing);
                    return;
                }

                // The balance is read once, at show time, and passed to the view.
                onboardingTutorialView.SetBalance(_balanceService.GetCurrencyBalance(Payments.API.Model.CurrencyId.SlotoBucks));

                // The using block disposes the view once ShowModal's task completes, whether the
                // modal closed normally or was cancelled through StopToken.
                using (onboardingTutorialView)
                {
                    await lockedContext.ShowModal(onboardingTutorialView, StopToken, ShowingBehaviorHelper.ConfigureFade(ShowingBehaviors<AbstractNode>.FadeShowingBehavior(),
                                                                                                                         settings =>
                                                                                                                         {
                                                                                                                             settings.FadeCoefficient = 0.8f;
                                                                                                                         }));
                }
            }

            Complete(Monosyne.Unit.Nothing);
        }

        /// <summary>
        /// Both views implement IOnboardingTutorialView, so OnStart handles either one the same
        /// way. Creation is tied to StopToken.
        /// </summary>
        private async Task<IOnboardingTutorialView> GetOnboardingTutorialView()
        {
            if (_featureProvider.IsFeatureIdEnabled(GameFeatureString.SlotoStore))
            {
                return await UIFactory.CreateAndInitializeAsync<OnboardingSlotoStoreView>(StopToken);
            }
            
            return await UIFactory.CreateAndInitializeAsync<OnboardingPaymentPageView>(StopToken);
        }

        /// <summary>
        /// Subscriptions are released on stop rather than on dispose, matching their creation in
        /// OnStart.
        /// </summary>
        protected override void OnStop()
        {
            _subscriptions.DisposeAll();
        }

        protected override void OnDispose()
        {
        }
        
        private void OnPaymentPageClosed()
        {
            OnPaymentPageClosedInternal();
        }
        
        private void OnSlotoStoreClosed()
        {
            OnPaymentPageClosedInternal();
        }

        /// <summary>
        /// Both closed events feed this single flag, so either a payment-page close or a store
        /// close blocks the onboarding.
        /// </summary>
        private void OnPaymentPageClosedInternal()
        {
            _isPaymentPageClosed = true;
        }
    }
}
