/*
 * Hosts the trophies page inside the player profile. On initialization it loads the page assets
 * and view, refreshes the trophy machine spin balance, and builds the scrolling table from the
 * profile data. After that it handles three events from a shared aggregator, which open a game,
 * the info screen or the trophy machine. TryInitializePageContent must succeed before the view can
 * be added or removed, and it is the only place that subscribes to the events; OnDispose
 * unsubscribes and disposes the view. Both screen-opening handlers await a lock on the same child
 * view context before opening anything.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using DynamicConfig;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.MVC;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.Games.API.GameIcon;
using BRITEVEX.Games.API.Games;
using BRITEVEX.PlayerProfile.Trophies.Commands;
using BRITEVEX.PlayerProfile.Trophies.Model;
using BRITEVEX.PlayerProfile.Trophies.Model.Builder;
using BRITEVEX.PlayerProfile.Trophies.Model.Dto;
using BRITEVEX.PlayerProfile.Trophies.Services;
using BRITEVEX.PlayerProfile.Trophies.UI;
using BRITEVEX.PlayerProfile.Trophies.UI.Scroll;
using BRITEVEX.PlayerProfile.UiCommon.Model;
using BRITEVEX.PlayerProfile.UiCommon.Navigation.CloseRequests;
using BRITEVEX.PlayerProfile.UiCommon.SubFeaturePage;
using BRITEVEX.RemoteResourcesExtensions.Assets;

namespace BRITEVEX.PlayerProfile.Trophies.Controller
{
    public class TrophiesPageController : SubFeaturePageControllerBase
    {
        private readonly IUIFactory _uiFactory;
        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly ITrophiesMachineSpinsProvider _balanceProvider;
        private readonly IOpenTrophiesMachineCommand _openTrophiesMachineCommand;
        private readonly IOpenInfoScreenCommand _openInfoScreenCommand;
        private readonly ITrophiesScrollModelBuilder _scrollModelBuilder;
        private readonly ITrophiesEventsAggregator _eventsAggregator;
        private readonly ITrophiesPageScrollBuilder _pageScrollBuilder;
        private readonly IGamesProvider _gamesProvider;
        private readonly IGameIconViewModelBuilder _gameIconViewModelBuilder;
        private readonly ITrophiesProfileAnalytics _analytics;
        /// <summary>
        /// Created during initialization and kept across add/remove cycles; stays null if
        /// initialization fails before the view is created.
        /// </summary>
        private TrophiesPageView _trophiesView;
        /// <summary>
        /// Child of the controller's view context, locked by the info and trophy machine handlers.
        /// </summary>
        private IViewContext _childContext;
        
        private readonly float _wheelSensitivity;

        public TrophiesPageController(
            IUIFactory uiFactory,
            IRemoteAssetsHandler assetsHandler,
            IOverlayFactory overlayFactory,
            ITrophiesMachineSpinsProvider balanceProvider,
            IOpenTrophiesMachineCommand openTrophiesMachineCommand,
            IOpenInfoScreenCommand openInfoScreenCommand,
            ITrophiesScrollModelBuilder scrollModelBuilder,
            ITrophiesEventsAggregator eventsAggregator,
            ITrophiesPageScrollBuilder pageScrollBuilder,
            IDynamicConfig config,
            IGamesProvider gamesProvider,
            IGameIconViewModelBuilder gameIconViewModelBuilder,
            ITrophiesProfileAnalytics analytics)
            : base(uiFactory, overlayFactory)
        {
            _uiFactory = uiFactory;
            _assetsHandler = assetsHandler;
            _balanceProvider = balanceProvider;
            _openTrophiesMachineCommand = openTrophiesMachineCommand;
            _openInfoScreenCommand = openInfoScreenCommand;
            _scrollModelBuilder = scrollModelBuilder;
            _eventsAggregator = eventsAggregator;
            _pageScrollBuilder = pageScrollBuilder;
            _gamesProvider = gamesProvider;
            _gameIconViewModelBuilder = gameIconViewModelBuilder;
            _analytics = analytics;
            // Read once at construction, so later config changes do not reach this controller.
            _wheelSensitivity = config.Get<float>("player_profile_settings:wheel_sensitivity");
        }

        private void Subscribe()
        {
            // Clearing first keeps a repeated Subscribe from attaching each handler twice.
            Unsubscribe();
            _eventsAggregator.OpenTrophiesMachine.Fired += OnOpenTrophiesMachine;
            _eventsAggregator.OpenMachine.Fired += OnOpenMachine;
            _eventsAggregator.OpenInfo.Fired += OnOpenInfo;
        }

        private void Unsubscribe()
        {
            _eventsAggregator.OpenTrophiesMachine.Fired -= OnOpenTrophiesMachine;
            _eventsAggregator.OpenMachine.Fired -= OnOpenMachine;
            _eventsAggregator.OpenInfo.Fired -= OnOpenInfo;
        }

        /// <summary>
        /// Returns true only after every step has succeeded and the view sits in the placeholder.
        /// An exception, a failed asset load or disposal of the controller part-way through returns
        /// false instead of throwing.
        /// </summary>
        public override async Task<bool> TryInitializePageContent(ContainerNode contentPlaceholder,
            PlayerProfilePageData data)
        {
            try
            {
                // Created first; the handlers subscribed at the end lock this context.
                _childContext = ViewContext.CreateChild();

                var assetsSuccessfullyLoaded = await _assetsHandler.RequestAndWait(
                    TrophiesProfileAssetTag.TrophiesPage,
                    StopToken);

                // IsControllerAlive is checked after each await because the controller can be
                // disposed while waiting, and going on would build UI for a dead page.
                if (!assetsSuccessfullyLoaded || !IsControllerAlive)
                    return false;

                // Not tied to StopToken, so view creation is not cancelled when the controller
                // stops; the alive check after it handles that case.
                _trophiesView = await _uiFactory.CreateAndInitializeAsync<TrophiesPageView>(CancellationToken.None);

                if (!IsControllerAlive)
                    return false;

                // Refreshes the shared spin balance before the page shows; the returned value is
                // not needed here.
                await _balanceProvider.Update();

                if (!IsControllerAlive)
                    return false;

                // If GetData returns null, the scroll model builder falls back to zero medal
                // counts and no machines.
                var fullInfo = data.GetData<PlayerProfileFullDto>("trophies-full");
                var scrollData = _scrollModelBuilder.CreateModel(fullInfo);
                // The cast throws if the table is not a ScrollAreaNode, and the catch below turns
                // that into false.
                var scroll = (ScrollAreaNode)_pageScrollBuilder.Build(scrollData, _trophiesView.Container);

                scroll.VerticalBar = _trophiesView.ScrollBar;
                scroll.WheelSensitivity = _wheelSensitivity;

                contentPlaceholder.AddChild(_trophiesView);

                // Subscribed last, so no handler is attached while the page is still being built.
                Subscribe();
                
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Assumes initialization succeeded, since _trophiesView is null otherwise.
        /// </summary>
        public override void AddViewToPlaceholder(ContainerNode contentPlaceholder)
        {
            contentPlaceholder.AddChild(_trophiesView);
        }

        public override void RemovePageContent(ContainerNode contentPlaceholder)
        {
            // NoDispose keeps the view alive so AddViewToPlaceholder can reattach it; the view is
            // disposed only in OnDispose.
            contentPlaceholder.RemoveChild(_trophiesView, ComponentRemoveMode.NoDispose);
        }

        /// <summary>
        /// Runs synchronously and returns a completed task. If Navigation is null, the click is
        /// still logged but no close request is made.
        /// </summary>
        private Task OnOpenMachine(int machineId)
        {
            var game = _gamesProvider.GamesRepository.GetById(machineId);
            var gameIcon = _gameIconViewModelBuilder.Build(game);
            
            _analytics.SendMachineClicked(machineId);

            Navigation?.RequestCloseProfile(new PlayerProfileOpenMachineRequest(gameIcon));
            
            return Task.CompletedTask;
        }

        private async Task OnOpenInfo()
        {
            // Waits for the lock on the shared child context before opening the info screen. The
            // alive check after it covers disposal during the wait.
            using (var lockedContext = await _childContext.Lock(StopToken))
            {
                if (!IsControllerAlive)
                    return;
                
                _analytics.SendInfoClicked();
                
                await _openInfoScreenCommand.Execute(lockedContext, StopToken);
            }
        }

        private async Task OnOpenTrophiesMachine()
        {
            // Uses the same lock and alive check as OnOpenInfo, so the two screens are not opened
            // against the context at once.
            using (var lockedContext = await _childContext.Lock(StopToken))
            {
                if (!IsControllerAlive)
                    return;
                
                _analytics.SendSpinNowClicked();
                    
                await _openTrophiesMachineCommand.Execute(lockedContext);
            }
        }

        protected override void OnDispose()
        {
            // Unsubscribing before disposing the view stops further events from reaching a
            // disposed page.
            Unsubscribe();
            // DisposeIfNotNull covers the case where initialization failed before the view
            // existed.
            _trophiesView.DisposeIfNotNull();

            base.OnDispose();
        }
    }
}
