/*
 * Drives the stash page inside the player profile. On first load it fetches the page's remote
 * assets, creates the view, builds the model from profile data, adds starter kit collectible info
 * and preloaded images, then fills the scroll. Afterwards the view is only hidden and re-added,
 * and the SlotoBucks count is updated in place from gift bonus events. Clicking the SlotoBucks
 * item asks that feature to show its info pages, and the info button opens a popup.
 */
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Common.Service;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.PlayerProfile.Stash.Model;
using BRITEVEX.PlayerProfile.Stash.Model.Builder;
using BRITEVEX.PlayerProfile.Stash.View;
using BRITEVEX.PlayerProfile.Stash.View.Binding;
using BRITEVEX.PlayerProfile.UiCommon.Model;
using BRITEVEX.PlayerProfile.UiCommon.SubFeaturePage;
using BRITEVEX.PlayerProfile.UiCommon.Views;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using Monosyne.Scene.V3;
using Monosyne.Threading;
using Monosyne.Components;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Linq;
using Monosyne.Ext;
using XLog;
using SF.Common.Model;
using EventBus;
using EventBus.Extensions;
using BRITEVEX.PlayerProfile.Stash.Contracts;
using BRITEVEX.UserBonuses.API.Model.UserBonuses;
using BRITEVEX.Analytics;
using BRITEVEX.Analytics.EventStreaming.Events;
using BRITEVEX.PlayerProfile.Stash.Command;

namespace BRITEVEX.PlayerProfile.Stash.Controller
{
    public class StashPageController : SubFeaturePageControllerBase
    {
        /// <summary>
        /// SKU id of the SlotoBucks item. It selects the stash entry to update, filters bonus
        /// results, routes item clicks and gates the opened-page analytics event.
        /// </summary>
        private const long SlotoBucksSkuId = 200031;

        private readonly IUIFactory _uiFactory;
        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly IStashPageModelBuilder _modelBuilder;
        private readonly StarterKitCollectiblesModelBuilder _starterKitBuilder;
        private readonly CommandFactory _commandFactory;
        private readonly IThreadEnvironment _gameThreadEnvironment;
        private readonly List<IDisposable> _subscriptions;
        private readonly IEventBusService _eventBusService;
        private readonly ISlotomaniaAnalytics _analytics;
        
        /// <summary>
        /// The view and model stay null until TryInitializePageContent reaches them, and the
        /// handlers below check for that.
        /// </summary>
        private PlayerProfileStashDetailedBindingBuilder _bindingBuilder;
        private StashPageView _stashView;
        private StashPageModel _stashPageModel;

        private readonly string StashPageAssetTag = "stash_page_view";
        private static readonly Logger Log = LogManager.Default.GetLogger("StashPageController");

        public StashPageController(
            PlayerProfileStashDetailedBindingBuilder bindingBuilder,
            IUIFactory uiFactory,
            IStashPageModelBuilder modelBuilder,
            IRemoteAssetsHandler assetsHandler,
            IOverlayFactory overlayFactory,
            CommandFactory commandFactory,
            StarterKitCollectiblesModelBuilder starterKitBuilder,
            IThreadEnvironment gameThreadEnvironment,
            IEventBusService eventBusService,
            ISlotomaniaAnalytics analytics)
            :  base(uiFactory, overlayFactory)
        {
            _bindingBuilder = bindingBuilder;
            _uiFactory = uiFactory;
            _modelBuilder = modelBuilder;
            _assetsHandler = assetsHandler;
            _commandFactory = commandFactory;
            _starterKitBuilder = starterKitBuilder;
            _gameThreadEnvironment = gameThreadEnvironment;
            _eventBusService = eventBusService;
            _analytics = analytics;
            _subscriptions = new List<IDisposable>();
        }

        public override async Task<bool> TryInitializePageContent(ContainerNode contentPlaceholder, PlayerProfilePageData data)
        {
            // Each await is followed by an IsControllerAlive check because the controller can be
            // disposed while waiting. A failed check returns false without adding the view.
            var loadAssets = await _assetsHandler.RequestAndWait(StashPageAssetTag, StopToken);

            if (!IsControllerAlive || !loadAssets)
            {
                // Only this failure path switches back to the game thread environment before
                // logging.
                await SwitchContext.To(_gameThreadEnvironment, false);
                Log.Info($"Resources by tag {StashPageAssetTag} were not loaded. Or controller is not alive {IsControllerAlive}");

                return false;
            }

            // The view is stored before the model is built, so if the controller dies from here
            // on, OnDispose still disposes it.
            _stashView = await _uiFactory.CreateAndInitializeAsync<StashPageView>(StopToken);
            
            if (!IsControllerAlive)
            {
                Log.Info("StashPageView hasn't been created, controller is not alive.");
                return false;
            }
            var stashBalanceData = data.GetDataArray();
            _stashPageModel = _modelBuilder.Build(stashBalanceData);
            // Receives AllPackagesInfoDto.Empty when no stash item carries rewards or the token
            // was cancelled.
            var starterKitItem = await _commandFactory.Get<GetStarterKitRewardsCommand>().Execute(_stashPageModel, StopToken);

            if (!IsControllerAlive)
            {
                Log.Info("Controller is not alive.");
                return false;
            }
            
            _starterKitBuilder.Build(starterKitItem, _stashPageModel);
            // The returned value is unused. What matters is the URLs cached by
            // StarterKitDynamicAssetsProvider.
            await _commandFactory.Get<LoadStarterKitAssetsCommand>().Execute(data, StopToken);

            if (!IsControllerAlive)
            {
                Log.Info("Controller is not alive.");
                return false;
            }
            
            contentPlaceholder.AddChild(_stashView);
            
            // The scroll data is a header view model followed by the page model.
            // OnGiftUserBonusCollected rebuilds the same two-entry list to refresh it.
            _stashView.CreatePageScroll(
                    _bindingBuilder.CreateBinding(
                        ViewItemInfoClick,
                        OnStashItemClicked
                    ), 
                    new List<object> {new StashHeaderViewModel(), _stashPageModel}
                );
            
            LogOnStashOpened();
            
            return true; 
        }

        /// <summary>
        /// Reuses the view built earlier on later visits. It does nothing if initialization never
        /// created the view; otherwise it re-adds the view, scrolls to the top and logs the opened
        /// event again.
        /// </summary>
        public override void AddViewToPlaceholder(ContainerNode contentPlaceholder)
        {
            if (_stashView == null)
            {
                return;
            }
            contentPlaceholder.AddChild(_stashView);
            _stashView.ScrollToTop();
            LogOnStashOpened();
        }

        protected override void OnInitialize()
        {
            // The subscription is kept in _subscriptions so OnDispose can release it.
            _subscriptions.Add(_eventBusService.Subscribe<CollectUserBonusResponse>("BRITEVEX.Arena:GiftUserBonuses", "UserBonusCollectedWithResult", OnGiftUserBonusCollected));
        }
        
        private void OnGiftUserBonusCollected(CollectUserBonusResponse userBonusResponse)
        {
            // Bonuses collected before the page is built, or after disposal clears the view, are
            // ignored.
            if (_stashPageModel == null || _stashView == null)
            {
                return;
            }
            var stashItem = _stashPageModel.Items.FirstOrDefault(i => (long)i.SkuId == SlotoBucksSkuId);
            var slotoBuckSkuUnitResults = userBonusResponse.SkuUnitResults.Where(sku => (long)sku.SkuUnit.skuId == SlotoBucksSkuId).ToArray();
            if (stashItem != null && slotoBuckSkuUnitResults.Length > 0)
            {
                for (int i = 0; i < slotoBuckSkuUnitResults.Length; i++)
                {
                    // Adds every matching amount to the stash count, so a count of 10 with results
                    // of 5 and 3 becomes 18. Nothing changes if the stash has no SlotoBucks item.
                    stashItem.Count += Convert.ToDouble(slotoBuckSkuUnitResults[i].SkuUnit.skuData.amount);
                }
                _stashView.SetScrollData(new List<object> { new StashHeaderViewModel(), _stashPageModel });
            }
        }

        /// <summary>
        /// Only the SlotoBucks SKU reacts. The request is published with DisposeToken rather than
        /// StopToken and carries the current view context id with "StashPage" as its origin.
        /// </summary>
        private async void OnStashItemClicked(SkuId skuId)
        {
            if ((long)skuId == SlotoBucksSkuId)
            {
                await _eventBusService.PublishRequestWithoutResponseSafe(EventBusContractsTopics.SMSlotoBucksTopic, EventBusContractsEvents.ShowInfoPagesNotification, new ShowInfoPagesArg {ViewContextId = ViewContext.Id, OpenedFrom = "StashPage"}, DisposeToken); 
            }
        }

        private void ViewItemInfoClick(IProfileViewButton<bool> action)
        {
            // Wires the button so each click opens a new info popup. The bool value it carries is
            // ignored.
            action.ButtonClicked += ShowStashInfoPopup;
        }

        private async void ShowStashInfoPopup(bool value)
        {
            var stashInfoPopup = await _uiFactory.CreateAndInitializeAsync<StashInfoPopup>(StopToken);
            if (!IsControllerAlive)
            {
                Log.Info("StashInfoPopup hasn't been created, controller is not alive.");
                return;
            }

            // The child view context gets a default CancellationToken, which never cancels.
            await this.CreateAndShowPopup(() => stashInfoPopup, ViewContext.CreateChild(new CancellationToken()));
        }

        private void LogOnStashOpened()
        {
            // Requires _stashPageModel to be built. The event is sent only when the SlotoBucks
            // item exists and its count is positive.
            var item = _stashPageModel.Items.FirstOrDefault(i => (long)i.SkuId == SlotoBucksSkuId);
            if (item != null && item.Count > 0)
            {
                _analytics.LogEvent(ES.ProfileStashClickedAndUserHasSlotoBucksEvent("BUSINESS_MONITORING"));
            }
        }

        public override void RemovePageContent(ContainerNode contentPlaceholder)
        {
            if (_stashView != null)
            {
                // The view is hidden, not disposed, so AddViewToPlaceholder can show it again.
                contentPlaceholder.RemoveChild(_stashView, ComponentRemoveMode.Hide);
            }
        }
        
        protected override void OnDispose()
        {
            // Clearing _stashView after disposal makes AddViewToPlaceholder and the bonus handler
            // return early.
            _subscriptions.DisposeAll();
            _stashView.DisposeIfNotNull();
            _stashView = null;
        }
    }
}
