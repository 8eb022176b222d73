/*
 * Decides when the rolling offer is shown and asks the feature-offer service to display it.
 * OnStart subscribes to three event-bus messages: InApps being shown after login, an explicit
 * ShowRollingOffer request, and a feature offer closing with a successful purchase; OnStop
 * disposes all three. Each path first refreshes the service's segment configuration, because
 * FeaturesConfig and HasActiveOffer only reflect the last update, and returns early whenever
 * IsControllerAlive is false after an await.
 */
using System;
using EventBus;
using EventBus.Extensions;
using Monosyne.Ext;
using BRITEVEX.FeatureOffer;
using BRITEVEX.FeatureOffer.API;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.RollingOffer.API;
using BRITEVEX.Segmentation.API;
using SF.Common.Controllers.Infra;
using XLog;

namespace BRITEVEX.RollingOffer
{
    public class RollingOfferRootController : ControllerBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("RollingOfferRootController");

        private readonly IEventBusService _eventBusService;
        private readonly IFeatureOfferService _featureOfferService;
        private readonly IRollingOfferService _rollingOfferService;
        private readonly IFeatureProvider _featureProvider;
        
        /// <summary>
        /// Disposed on the first login event as well as in OnStop, so the login path runs at most
        /// once per start.
        /// </summary>
        private IDisposable _offerSubscription;
        private IDisposable _showRollingOfferSubscription;
        private IDisposable _rollingOfferResultSubscription;
        /// <summary>
        /// Guards only the ShowRollingOffer path; a request that arrives while a flow is running is
        /// dropped, not queued.
        /// </summary>
        private bool _rollingOfferInProgress;

        public RollingOfferRootController(IEventBusService eventBusService,
            IFeatureOfferService featureOfferService,
            IRollingOfferService rollingOfferService,
            IFeatureProvider featureProvider)
        {
            _eventBusService = eventBusService;
            _featureOfferService = featureOfferService;
            _rollingOfferService = rollingOfferService;
            _featureProvider = featureProvider;
        }

        public override bool HasFastInitialization => true;

        protected override void OnInitialize()
        {
        }

        protected override void OnStart()
        {
            _offerSubscription = _eventBusService.SubscribeSimple("InApps", "InAppsShown", OnLoginInAppsShown);
            _showRollingOfferSubscription = _eventBusService.SubscribeSimple("RollingOffer", "ShowRollingOffer", OnShowRollingOffer);
            
            _rollingOfferResultSubscription = _eventBusService.Subscribe<PaymentPageType>("FeatureOffer", "FeatureOfferClosedWithBuySuccess",
                OnBuyResultReceived);
        }

        protected override void OnStop()
        {
            _offerSubscription.DisposeIfNotNull();
            _showRollingOfferSubscription.DisposeIfNotNull();
            _rollingOfferResultSubscription.DisposeIfNotNull();
        }

        protected override void OnDispose()
        {
        }

        private async void OnLoginInAppsShown()
        {
            // Unsubscribes before the first await, so another InAppsShown arriving during the
            // update cannot start a second login trigger.
            _offerSubscription.DisposeIfNotNull();
            Log.Info("Try to show Rolling Offer popup on login");
            
            // FeaturesConfig is read fresh (nothing fills it before the first login offers); with
            // no true entry the popup is skipped.
            await _rollingOfferService.UpdateFeaturesConfiguration();
            if (!IsControllerAlive)
                return;
            // Unlike the request and purchase paths, the login path shows the offer only when at
            // least one option segment is enabled.
            if (_rollingOfferService.HasActiveOffer)
            {
                // The login trigger uses display type Undefined, whereas RunRollingOfferFlow uses
                // trigger None with display type Rolling.
                var data = new FeatureOfferData(FeatureOfferTrigger.LogInInAppsEvent, FeatureOfferType.RollingOffer, -1,
                    FeatureOfferDisplayType.Undefined, "", -1);
                await _featureOfferService.Trigger(data, StopToken);
            }
            else
            {
                Log.Info("Rolling Offer popup was not show on login because all options were bought");
            }
        }

        private async void OnShowRollingOffer()
        {
            Log.Info("Try to show Rolling Offer popup by event");
            
            if (_rollingOfferInProgress)
                return;

            _rollingOfferInProgress = true;
            try
            {
                await RunRollingOfferFlow();
            }
            finally
            {
                // The flag is cleared even if the flow throws, so later event requests are not
                // blocked.
                _rollingOfferInProgress = false;
            }
        }
        
        private async void OnBuyResultReceived(PaymentPageType pageType)
        {
            Log.Info("Try to show Rolling Offer popup after success purchase");

            // Reacts only to purchases made on the rolling-offer payment page, and only when the
            // StampCards segment is enabled; otherwise this handler shows nothing.
            if (pageType != PaymentPageType.RollingOffer ||
                !_featureProvider.IsSegmentIdEnabled(GameFeature.StampCards))
                return;
            
            // Waits for the stamp-cards module to finish its stamp animation so the next offer
            // comes after it; the alive check that follows covers a stop during that wait.
            await _eventBusService.PublishSimpleRequestSafe("BRITEVEX.StampCards", "WaitUntilStampsReceivingAnimationShown", StopToken);

            if (!IsControllerAlive)
                return;

            await RunRollingOfferFlow();
        }

        /// <summary>
        /// Returns a Task so OnShowRollingOffer can await it and clear its guard only after the
        /// trigger has completed.
        /// </summary>
        private async System.Threading.Tasks.Task RunRollingOfferFlow()
        {
            await _rollingOfferService.UpdateFeaturesConfiguration();
                
            if (!IsControllerAlive)
                return;
            
            var data = new FeatureOfferData(FeatureOfferTrigger.None, FeatureOfferType.RollingOffer, -1,
                FeatureOfferDisplayType.Rolling, "", -1);
            await _featureOfferService.Trigger(data, StopToken);
        }
    }
}
