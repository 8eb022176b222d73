/*
 * Shows the main onboarding modal once its remote assets are loaded, and completes with
 * Unit.Nothing on every path. OnInitialize subscribes to profile events that mark the flow as
 * broken: the profile closing, navigation to any page other than Inbox, or a failed gift
 * collection. The last two also close the view and complete at once. OnStart waits for assets,
 * locks the view context, creates OnboardingView and shows it modally. MainOnboardingShown is
 * published only if the flow was not broken, and that notification is what makes the parent stop
 * offering the onboarding.
 */
using EventBus;
using EventBus.Extensions;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.UI.ViewContext;
using SF.Common.View;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.SlotoBucks.Contracts;
using BRITEVEX.SlotoBucks.View;
using System;
using System.Collections.Generic;

namespace BRITEVEX.SlotoBucks.Controller
{
    public class ShowOnboardingController : UIControllerWithResultBase
    {
        private readonly IRemoteAssetsHandler _remoteAssetsHandler;
        private readonly IEventBusService _eventBusService;

        private string _assetTag;
        /// <summary>
        /// Set by the profile events. If it is set before showing, the view is never shown; if set
        /// during showing, MainOnboardingShown is not published.
        /// </summary>
        private bool _isNormalOnboardingFlowBroken;
        private OnboardingView _tutorialView;
        
        private readonly List<IDisposable> _subscriptionTokens = new List<IDisposable>();

        public ShowOnboardingController(IUIFactory uiFactory, IOverlayFactory overlayFactory,
                                                 IRemoteAssetsHandler remoteAssetsHandler, IEventBusService eventBusService) : base(uiFactory, overlayFactory)
        {
            _remoteAssetsHandler = remoteAssetsHandler;
            _eventBusService = eventBusService;
        }

        /// <summary>
        /// Must be called before start, since OnStart requests and waits for assets under this tag.
        /// </summary>
        public void WithAssetTag(string assetTag)
        {
            _assetTag = assetTag;
        }

        protected override void OnInitialize()
        {
            _subscriptionTokens.Add(_eventBusService.SubscribeSimple("BRITEVEX.PlayerProfile", "PlayerProfileClosed", () => { _isNormalOnboardingFlowBroken = true; }));
            _subscriptionTokens.Add(_eventBusService.SubscribeDeserializableData<NavigationToPageStartedInfo>("BRITEVEX.PlayerProfile", "NavigationToPageStarted",
                                                                                                              OnStartNavigateToPageNotification));
            _subscriptionTokens.Add(_eventBusService.SubscribeSimple("BRITEVEX.PlayerProfile", "CollectSlotoBucksGiftWasFailed", OnFailedCollectSlotoBucksGift));
        }

        /// <summary>
        /// Disposes the view if one was created, then completes. It is reached both from the event
        /// handlers and from OnStart.
        /// </summary>
        private void CloseView()
        {
            _tutorialView?.Dispose();
            Complete(Monosyne.Unit.Nothing);
        }

        protected override async void OnStart()
        {
            // Assets failing to load, or the controller dying during the wait, both end the run
            // without any UI.
            if (!await _remoteAssetsHandler.RequestAndWait(_assetTag, StopToken) || !IsControllerAlive)
            {
                Complete(Monosyne.Unit.Nothing);
                return;
            }

            // The context lock is held for the whole modal display. Liveness is rechecked after
            // each await because the controller may have stopped in the meantime.
            using (var lockedContext = await ViewContext.Lock(StopToken))
            {
                if (!IsControllerAlive)
                {
                    Complete(Monosyne.Unit.Nothing);
                    return;
                }

                _tutorialView = await UIFactory.CreateAndInitializeAsync<OnboardingView>(StopToken);

                // A profile close during view creation marks the flow broken, so the newly created
                // view is disposed instead of shown.
                if (_tutorialView == null || !IsControllerAlive || _isNormalOnboardingFlowBroken)
                {
                    CloseView();
                    return;
                }

                _tutorialView.BuyNowBtnClicked += OnBuyNowClicked;

                // The using block disposes the view once ShowModal's task completes.
                using (_tutorialView)
                {
                    await lockedContext.ShowModal(_tutorialView, StopToken, ShowingBehaviors<AbstractNode>.NullShowingBehavior());
                }

                // If the flow broke during display, nothing is published, so the parent keeps
                // offering the onboarding on a later Inbox visit.
                if (!_isNormalOnboardingFlowBroken)
                {
                    _eventBusService.PublishSimple("BRITEVEX.SlotoBucks", "MainOnboardingShown");
                }
            }

            Complete(Monosyne.Unit.Nothing);
        }

        private void OnStartNavigateToPageNotification(NavigationToPageStartedInfo data)
        {
            // Navigation to Inbox itself does not break the flow.
            if (data.PageName != "Inbox" && IsControllerAlive)
            {
                HandleBrokenOnboardingFlow();
            }
        }

        private void OnFailedCollectSlotoBucksGift()
        {
            if (IsControllerAlive)
            {
                HandleBrokenOnboardingFlow();
            }
        }

        private void HandleBrokenOnboardingFlow()
        {
            _isNormalOnboardingFlowBroken = true;
            CloseView();
        }

        private void OnBuyNowClicked()
        {
            _eventBusService.PublishSimple("BRITEVEX.PlayerProfile", "RedirectToPaymentPage");
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            _subscriptionTokens.DisposeAll();
        }
    }
}
