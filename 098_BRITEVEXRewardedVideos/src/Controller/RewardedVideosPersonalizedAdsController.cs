/*
 * Handles the personalized-ads consent popup and requests to switch personalized ads on or off.
 * With the feature on, it waits until both the ads-updated and arena-ready events have arrived,
 * then shows the popup if the ad model says it has not been shown yet. The
 * SetPersonalizedAdsEnabled request is always served: turning ads on without an accepted policy
 * goes through the popup when the feature is on; any other request updates the setting directly.
 * Every path that saves a setting goes through UpdatePersonalizedAds, which merges flags with the
 * stored model, calls the service, refreshes the models and tracks analytics. The three bool
 * fields carry state between the event handlers.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions;
using EventBus.Request.Subscribe;
using Monosyne.Ext;
using SF.Common.Controllers.Infra;
using SF.Common.Env;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.Idfa.API.Events;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.RewardedVideos.Analytics;
using BRITEVEX.RewardedVideos.Contracts;
using BRITEVEX.RewardedVideos.Model;
using BRITEVEX.RewardedVideos.View;
using BRITEVEX.Segmentation.API;
using DynamicConfig;
using Monosyne.Scene.V3;
using SF.Common;
using SF.Common.Model;
using BRITEVEX.RewardedVideos.Service;
using XLog;

namespace BRITEVEX.RewardedVideos.Controller
{
    public class RewardedVideosPersonalizedAdsController : UIControllerBase
    {
        private const string RewardedVideosPopupAssetTag = "rewarded_videos_popups";

        private readonly IEventBusService _eventBusService;
        private readonly IAdModelsStorage _storage;
        private readonly IBrowser _browser;
        private readonly IDynamicConfig _dynamicConfig;
        private readonly IRemoteAssetsHandler _remoteAssetsHandler;
        private readonly IRewardedVideosService _service;
        private readonly IRewardedVideosAnalytics _analytics;
        private readonly IFeatureProvider _featureProvider;
        private readonly GenericCommandProxy _commandProxy;

        /// <summary>
        /// The most recently created popup, held so OnDispose can unhook its click handler.
        /// </summary>
        private PersonalizedAdsPopupView _popup;
        
        /// <summary>
        /// Together with _isArenaReady, these flags are only set to true, so once both events have
        /// arrived, every later event checks again whether the popup is due.
        /// </summary>
        private bool _isAdsUpdated;
        private bool _isArenaReady;
        /// <summary>
        /// Stops a second popup from starting while one is in progress; it is cleared once
        /// ShowPrivacyPolicyPopup returns, early returns included.
        /// </summary>
        private bool _isPopupShowing;
        
        private readonly IList<IDisposable> _eventBusSubscriptions = new List<IDisposable>();
        
        private static readonly Logger Log = LogManager.Default.GetLogger("RewardedVideosPersonalizedAdsController");

        public RewardedVideosPersonalizedAdsController(IUIFactory uiFactory, 
            IOverlayFactory overlayFactory,
            IEventBusService eventBusService,
            IAdModelsStorage storage,
            IBrowser browser,
            IDynamicConfig dynamicConfig,
            IRemoteAssetsHandler remoteAssetsHandler,
            IRewardedVideosService service,
            IRewardedVideosAnalytics analytics,
            IFeatureProvider featureProvider,
            GenericCommandProxy commandProxy)
            : base(uiFactory, overlayFactory)
        {
            _eventBusService = eventBusService;
            _storage = storage;
            _browser = browser;
            _dynamicConfig = dynamicConfig;
            _remoteAssetsHandler = remoteAssetsHandler;
            _service = service;
            _analytics = analytics;
            _featureProvider = featureProvider;
            _commandProxy = commandProxy;
        }

        protected override void OnInitialize()
        {
            // Only the automatic popup depends on the feature flag; the request handler below is
            // registered in every case.
            if (_featureProvider.IsFeatureIdEnabled(GameFeatureString.RewardedVideosPersonalized))
            {
                _eventBusSubscriptions.Add(_eventBusService.SubscribeSimple(
                    "BRITEVEX.RewardedVideos",
                    "RewardedVideosAdsUpdated",
                    OnAdsUpdated));
                _eventBusSubscriptions.Add(_eventBusService.SubscribeSimple(
                    "BRITEVEX.Arena",
                    "ArenaReady",
                    OnArenaInitialized));
            }

            _eventBusSubscriptions.Add(_eventBusService.SubscribeRequest<
                SetPersonalizedAdsEnabledParams, 
                SetPersonalizedAdsResult>(
                "BRITEVEX.RewardedVideos",
                "SetPersonalizedAdsEnabled",
                OnSetPersonalizedAdsEnabled));
        }

        protected override void OnStart()
        {
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            if (_popup != null)
            {
                _popup.PrivacyPolicyClicked -= OnPrivacyPolicyClicked;
            }
            
            _eventBusSubscriptions.DisposeAll();
        }

        private async void OnArenaInitialized()
        {
            _isArenaReady = true;
            await TryShowPersonalizedAdsPopup();
        }

        private async void OnAdsUpdated()
        {
            _isAdsUpdated = true;
            await TryShowPersonalizedAdsPopup();
        }

        private async Task TryShowPersonalizedAdsPopup()
        {
            // Example: if ArenaReady comes first, nothing happens; the later
            // RewardedVideosAdsUpdated event finds both flags set and shows the popup.
            if (_isArenaReady && _isAdsUpdated &&
                !_storage.AdsGroupModel.IsPersonalizedAdsShown && !_isPopupShowing)
            {
                _isPopupShowing = true;
                await ShowPrivacyPolicyPopup();
                _isPopupShowing = false;
            }
        }

        private Task<bool> LoadResources()
        {
            // Loading is tied to StopToken, so it stops with the controller rather than at
            // dispose.
            return _remoteAssetsHandler.RequestAndWait(RewardedVideosPopupAssetTag, StopToken);
        }
        
        private async Task<SetPersonalizedAdsResult> OnSetPersonalizedAdsEnabled(
            SetPersonalizedAdsEnabledParams param, CancellationTokenSource tokenSrc)
        {
            bool wasReadyToSet;
            
            // Example: policy not accepted, feature on and a request to enable gives the popup,
            // and the result is true only for Agree with a saved decision and a successful IDFA
            // prompt. A request to disable, or to enable with the policy already accepted, goes
            // straight to the service. The request token is used only on that direct path.
            if (!_storage.AdsGroupModel.PrivacyPolicyAccepted &&
                _featureProvider.IsFeatureIdEnabled(GameFeatureString.RewardedVideosPersonalized) &&
                param.IsPersonalAdsEnabled)
            {
                wasReadyToSet = await ShowPrivacyPolicyPopup();
            }
            else
            {
                // Passing false for both flags keeps whatever the stored model already says,
                // because they are OR-ed with it.
                wasReadyToSet = await UpdatePersonalizedAds(param.IsPersonalAdsEnabled, false, false, tokenSrc.Token);
            }

            return new SetPersonalizedAdsResult { Successful = wasReadyToSet };
        }

        private async Task<bool> UpdatePersonalizedAds(
            bool isOn, bool policyAccepted, bool popupShown, CancellationToken token)
        {
            try
            {
                // The flags are OR-ed with the stored values, so a false argument never clears a
                // flag that is already true.
                bool resultPolicyAccepted = _storage.AdsGroupModel.PrivacyPolicyAccepted | policyAccepted;
                bool resultPopupShown = _storage.AdsGroupModel.IsPersonalizedAdsShown | popupShown;
                
                // A false service result or a cancelled token returns false without refreshing the
                // models or sending analytics.
                if (!await _service.UpdatePersonalizedAds(isOn, resultPopupShown, resultPolicyAccepted) ||
                    token.IsCancellationRequested)
                    return false;
                
                await _storage.UpdateAdModels();
                _analytics.TrackPersonalizedAdsEnabled(isOn);
            }
            catch (Exception e)
            {
                // Any exception from the service call, the refresh or analytics is logged and
                // turned into false.
                Log.Error($"Failed to {nameof(UpdatePersonalizedAds)}", e);
                return false;
            }

            return true;
        }

        private async Task<bool> ShowPrivacyPolicyPopup()
        {
            // An Empty model means the ad data is not available, so the popup is skipped before
            // any assets are loaded.
            if (_storage.AdsGroupModel == AdsGroupModel.Empty)
            {
                Log.Warn("PersonalizedAdsPopup will not be shown " +
                         "because of getting Empty AdsGroupModel");
                return false;
            }
            
            if (!await LoadResources() || !IsControllerAlive)
            {
                Log.Error("Resources failed to load or controller has died.");
                return false;
            }
            
            // Overwrites the field, so only this popup is unhooked later in OnDispose.
            _popup = await UIFactory.CreateAndInitializeAsync<PersonalizedAdsPopupView>(StopToken);
            
            if (!IsControllerAlive || _popup == null)
            {
                return false;
            }

            _popup.PrivacyPolicyClicked += OnPrivacyPolicyClicked;

            var showPopupResult = await this.ShowPopup(_popup);

            if (!IsControllerAlive || !showPopupResult.IsCompleted) 
            {
                return false;
            }

            // Only Agree can return true, and only if the decision was saved and the IDFA prompt
            // that follows succeeds; Disagree still reports false.
            if (showPopupResult.Result == PersonalizedAdsPopupResult.Agree)
            {
                // The decision is saved before the IDFA command, and the command runs even when
                // saving failed; the two results are combined only at the end.
                bool saved = await SendPolicyDecision(true);
                return await RequestShowIdfa() && saved;
            }

            // The Disagree save result is not used, and any other result saves nothing at all.
            if (showPopupResult.Result == PersonalizedAdsPopupResult.Disagree)
            {
                await SendPolicyDecision(false);
            }

            return false;
        }

        /// <summary>
        /// Records the user's choice and marks the popup as shown; analytics are sent only when the
        /// server update succeeded, which the result tells.
        /// </summary>
        private Task<bool> SendPolicyDecision(bool isAccepted)
        {
            // isAccepted is passed both as the on/off value and as the policy flag, and the
            // popup-shown flag is always true. For Disagree this turns ads off and marks the popup
            // as shown, while an already stored policy acceptance stays set.
            return UpdatePersonalizedAds(isAccepted, isAccepted, true, DisposeToken)
                .Then(success =>
                {
                    if (success)
                    {
                        _analytics.TrackPrivacyPolicyUpdate(isAccepted);
                    }
                    return success;
                }, DisposeToken);
        }

        private void OnPrivacyPolicyClicked()
        {
            // The privacy policy address is read from dynamic config under this key each time the
            // link is clicked.
            _browser.BrowseUri(
                _dynamicConfig.Get<string>("links:privacy_policy"));
        }
        
        private async Task<bool> RequestShowIdfa()
        {
            // The command gets this controller's view context and stop token; its bool result
            // becomes part of the Agree outcome.
            var idfaParams = new ShowIdfaCommandParams
            {
                ViewContext = ViewContext,
                StopToken = StopToken,
                SkipCustomIdfaPopup = true,
            };
            
            return await _commandProxy.Execute<bool, ShowIdfaCommandParams>("IdfaTopic",
                "ShowIdfa", idfaParams);
        }
    }
}
