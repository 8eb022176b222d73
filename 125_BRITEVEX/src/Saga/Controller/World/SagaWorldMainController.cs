/*
 * Runs the saga world map popup. TrySetData chains loading stages, each running only if the
 * previous one returned true and yielding false otherwise: fetching saga and world info, bundles
 * and map config, island icons and SKU icons, filling the presenter, adding a tutorial,
 * subscribing to an arena event, applying the navigation deeplink and publishing that the map
 * opened. The world, config and bundle fields are shared state filled during loading and read by
 * the presenter, the tutorial and the island controller. Opening an unlocked island runs the
 * island controller under an overlay. Afterwards the view is refreshed, island clicks are
 * resubscribed and the tutorial is rebuilt, and a CloseAll result closes this popup as well.
 */
using Autofac;
using EventBus;
using EventBus.Extensions;
using Linq.Extras;
using SF.Common;
using SF.Common.Controllers.Infra;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Bundles.API;
using BRITEVEX.Bundles.API.Model;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.Saga.Command;
using BRITEVEX.Saga.Controller.Island;
using BRITEVEX.Saga.Enum;
using BRITEVEX.Saga.Model;
using BRITEVEX.Saga.Model.World;
using BRITEVEX.Saga.Service;
using BRITEVEX.Saga.Storage;
using BRITEVEX.Saga.Tutorial;
using BRITEVEX.Saga.Tutorial.Controller;
using BRITEVEX.Saga.Tutorial.Model;
using BRITEVEX.Saga.Tutorial.Model.Builder;
using BRITEVEX.Saga.View;
using BRITEVEX.Saga.View.Interface;
using BRITEVEX.Saga.View.Presenter;
using BRITEVEX.Saga.View.World;
using BRITEVEX.SkuHandler.API.Factory;
using System;
using System.Linq;
using System.Threading.Tasks;
using XLog;
using Monosyne;
using Monosyne.Ext;

namespace BRITEVEX.Saga.Controller.World
{
    public class SagaWorldMainController : SagaPopupControllerBase<SagaWorldPresenter, SagaWorldView, ISagaWorldView>
    {
        private readonly SagaWorldMainControllerParameters _parameters;
        private readonly ISagaService _sagaService;
        private readonly IControllerRunner _controllerRunner;
        private readonly SagaUserStateStorage _sagaUserState;
        private readonly ICommandFactory _commandFactory;
        private readonly IOverlayFactory _overlayFactory;
        private readonly IBundlesService _bundlesService;
        private readonly IScrollSkuIconFactory _skuIconFactory;
        private readonly SagaDynamicAssetsProvider _assetsProvider;
        private readonly IDynamicAssetsService _assetsService;
        private readonly IEventBusService _eventBusService;
        private readonly IControllerFactory _controllerFactory;
        /// <summary>
        /// Holds the arena event subscription so OnDispose can release it.
        /// </summary>
        private IDisposable _subscription;
        private SagaTutorialController _tutorialController;

        protected override Logger Log => LogManager.Default.GetLogger("SagaWorldMainController");

        /// <summary>
        /// These start as Empty so reads before loading finishes see empty data rather than null.
        /// </summary>
        private SagaWorldInfoModel _worldModel = SagaWorldInfoModel.Empty;
        private SagaWorldConfigModel _worldConfigModel = SagaWorldConfigModel.Empty;
        private BundleModel[] _bundles = new BundleModel[0];

        public SagaWorldMainController(
            SagaWorldMainControllerParameters parameters,
            IPresenterFactory presenterFactory,
            IRemoteAssetsHandler assetsHandler,
            ISagaService sagaService,
            IControllerRunner controllerRunner,
            SagaUserStateStorage sagaUserState,
            ICommandFactory commandFactory,
            IOverlayFactory overlayFactory,
            IBundlesService bundlesService,
            IScrollSkuIconFactory skuIconFactory,
            SagaDynamicAssetsProvider assetsProvider,
            IDynamicAssetsService assetsService,
            IEventBusService eventBusService,
            IControllerFactory controllerFactory) : base(presenterFactory, assetsHandler)
        {
            _parameters = parameters;
            _sagaService = sagaService;
            _controllerRunner = controllerRunner;
            _sagaUserState = sagaUserState;
            _commandFactory = commandFactory;
            _overlayFactory = overlayFactory;
            _bundlesService = bundlesService;
            _skuIconFactory = skuIconFactory;
            _assetsProvider = assetsProvider;
            _assetsService = assetsService;
            _eventBusService = eventBusService;
            _controllerFactory = controllerFactory;
        }

        protected override string AssetsTag { get; } = "saga_world";

        protected override Task<bool> TrySetData()
        {
            // Started before the chain so tutorial assets load alongside the data, and it is
            // awaited only after the presenter has its data.
            Task<bool> tutorialTask = CheckAndLoadTutorial();

            return Observable.FromAsync(RefreshData)
                .ThenIfTrue(LoadRequiredData, false, StopToken)
                .ThenIfTrue(SetDataToPresenter, false, StopToken)
                .ThenIfTrue(() => tutorialTask, false, StopToken)
                .ThenIfTrue(AddTutorialControllerTask, false, StopToken)
                .ThenIfTrue(SubscribeOnEventBus, false, StopToken)
                .ThenIfTrue(ProcessNavigation, false, StopToken)
                .ThenIfTrue(PublishWorldMapOpened, false, StopToken);
        }

        private Task<bool> RefreshData()
        {
            // If saga info is unavailable, GetWorldInfo is skipped and Empty is used; if the world
            // model is Empty, the config request is skipped and Empty config flows into
            // CheckAllDataLoaded, which then yields false.
            return Observable.FromAsync(GetSagaInfoIfNeeded).ThenIfTrue(GetWorldInfo, SagaWorldInfoModel.Empty, StopToken)
                .ThenIf(IsWorldModelCorrect, RequestMapAndBundlesConfig, SagaWorldConfigModel.Empty, StopToken)
                .Then(CheckAllDataLoaded, StopToken);
        }

        private Task<bool> LoadRequiredData()
        {
            // Started before the icon assets load so both run concurrently; it reads _bundles,
            // which RefreshData filled earlier.
            Task<bool> skuSetupTask = SetupSkus();
            return Observable.FromAsync(LoadIslandAssets)
                .Then(StoreIslandAssets, StopToken)
                .ThenIfTrue(() => skuSetupTask, false, StopToken);
        }

        private void OnInfoClicked()
        {
            // Removing the handler while the info popup runs keeps repeated clicks from opening a
            // second one; it is reattached when the popup finishes.
            UnsubscribeForInfoClick();
            _controllerRunner.Run<SagaInfoPopupController, SagaPopupResult>(this, null, null, ViewContext, StopToken)
                .Then(SubscribeForInfoClick, StopToken);
        }

        private void OnStartMachine()
        {
            Parent.RemoveController(this);
        }

        private async Task<bool> GetSagaInfoIfNeeded()
        {
            // A non-empty WorldId in user state short-circuits the call to GetSagaInfo.
            return !_sagaUserState.WorldId.IsNullOrEmpty()
                   || (await _sagaService.GetSagaInfo()) != SagaLobbyInfoModel.Empty;
        }

        private Task<SagaWorldInfoModel> GetWorldInfo()
        {
            return _sagaService.GetSagaWorldInfo(_sagaUserState.WorldId);
        }

        private bool IsWorldModelCorrect(SagaWorldInfoModel model)
        {
            // The assignment is a side effect the next stages rely on, because the bundle and map
            // config requests read _worldModel.
            _worldModel = model;
            return _worldModel != SagaWorldInfoModel.Empty;
        }

        private Task<SagaWorldConfigModel> RequestMapAndBundlesConfig()
        {
            // Both requests are started before either is awaited, so they run concurrently;
            // _bundles is assigned before the config result is passed on.
            Task<BundleModel[]> bundlesTask = RequestBundles();
            Task<SagaWorldConfigModel> mapConfigTask = RequestMapConfig();

            return bundlesTask.Then(bundles => { _bundles = bundles; }, StopToken)
                .Then(_ => mapConfigTask, StopToken);
        }

        private Task<SagaWorldConfigModel> RequestMapConfig()
        {
            return _commandFactory.Get<SagaGetWorldMapConfigCommand>()
                .Execute(_worldModel.AssetId, _worldModel, Presenter.IslandSize, Presenter.ScreenSize, StopToken);
        }

        private bool IsMapConfigCorrect(SagaWorldConfigModel mapConfig)
        {
            _worldConfigModel = mapConfig;
            return _worldConfigModel != SagaWorldConfigModel.Empty;
        }

        private Task<BundleModel[]> RequestBundles()
        {
            // Bundle ids shared by several islands are requested once; with no ids the service is
            // not called and an empty array is returned.
            string[] availableBundleIds = _worldModel.Islands
                .SelectMany(island => island.AvailableBundles)
                .Distinct().ToArray();

            if (availableBundleIds.Length > 0)
            {
                return _bundlesService.GetBundlesListWithCache(availableBundleIds);
            }

            return Task.FromResult(new BundleModel[0]);
        }

        private Task<bool> CheckAllDataLoaded(SagaWorldConfigModel mapConfig)
        {
            // Example: with a valid world but Empty config this stores Empty in _worldConfigModel
            // and returns false, which stops the rest of TrySetData.
            return Task.FromResult(IsWorldModelCorrect(_worldModel) && IsMapConfigCorrect(mapConfig));
        }

        private Task<bool> SetupSkus()
        {
            BundleSkuUnitModel[] skus = _bundles.SelectMany(b => b.AllSkuUnits).ToArray();
            return _skuIconFactory.Setup(skus, "saga_dynamic_skus", StopToken);
        }

        private Task<System.Collections.Generic.Dictionary<string, System.IO.Stream>> LoadIslandAssets()
        {
            // Example: islands "a" and "b" give "island_icon_a", "island_icon_b" and
            // "eventIslandImage".
            string[] mediaAssets = _worldModel.Islands.Select(i => $"island_icon_{i.IslandId}")
                .Append("eventIslandImage").ToArray();
            return _assetsService.GetMediaAssetsWithCache(_worldModel.AssetId, mediaAssets, StopToken);
        }

        private Task<bool> StoreIslandAssets(System.Collections.Generic.Dictionary<string, System.IO.Stream> assets)
        {
            _assetsProvider.Store(assets);
            return Task.FromResult(true);
        }

        private async Task<bool> ProcessNavigation()
        {
            // Other navigation types open nothing, and this stage always returns true, so
            // navigation never fails the load; opening an island awaits the whole island session
            // before PublishWorldMapOpened runs.
            switch (_parameters.NavigationDeeplink)
            {
                case SagaNavigationType.LastVisitedIsland:
                    await OpenIsland(_sagaUserState.IslandId);
                    break;
                case SagaNavigationType.LastAvailableIsland:
                    SagaIslandPreviewModel island = _worldConfigModel.GetLastAvailableIsland();
                    // When no island is available, the map simply stays open.
                    if (island != SagaIslandPreviewModel.Empty)
                    {
                        await OpenIsland(island.IslandId);
                    }
                    break;
            }

            return true;
        }

        private Task<bool> PublishWorldMapOpened()
        {
            _eventBusService.PublishSimple("SagaTopicInternal", "WorldMapOpened");
            return Task.FromResult(true);
        }

        private Task<bool> SubscribeOnEventBus()
        {
            _subscription = _eventBusService.SubscribeSimple("BRITEVEX.Arena",
                "FaceliftArenaStopped", OnStartMachine);
            return Task.FromResult(true);
        }

        private Task<bool> SetDataToPresenter()
        {
            // The info handler is attached before the presenter gets data and the island handler
            // after it.
            SubscribeForInfoClick();
            RefreshView();
            SubscribeForIslandClick();
            return Task.FromResult(true);
        }

        private void RefreshView()
        {
            Presenter.WithData(_worldConfigModel, _bundles, _skuIconFactory, _assetsProvider, _worldModel);
        }

        private void SubscribeForInfoClick()
        {
            // Removing before adding keeps exactly one handler attached however many times this
            // runs, for example on every map refresh.
            UnsubscribeForInfoClick();
            Presenter.InfoClicked += OnInfoClicked;
        }

        private void UnsubscribeForInfoClick()
        {
            // The Presenter null check lets this run from OnDispose and the click handlers in any
            // state.
            if (Presenter != null)
            {
                Presenter.InfoClicked -= OnInfoClicked;
            }
        }

        private void SubscribeForIslandClick()
        {
            UnsubscribeFromIslandClick();
            Presenter.IslandClicked += OnIslandClicked;
        }

        private void UnsubscribeFromIslandClick()
        {
            if (Presenter != null)
            {
                Presenter.IslandClicked -= OnIslandClicked;
            }
        }

        private async void OnIslandClicked(SagaIslandPreviewModel island)
        {
            // Clicks on islands that are not Unlocked are ignored and leave the handler attached.
            if (island.Status != SagaIslandStatus.Unlocked)
            {
                return;
            }
            
            // Detached while the island is open so a second click cannot start another island;
            // PostIslandCloseActions reattaches it.
            UnsubscribeFromIslandClick();
            await OpenIsland(island.IslandId);
        }
        
        private async Task<bool> CheckAndLoadTutorial()
        {
            await _commandFactory.Get<SagaLoadTutorialAssetsCommand>().CheckAndLoadWorldTutorial(StopToken);
            return true;
        }

        private Task<bool> AddTutorialControllerTask()
        {
            AddTutorialController();
            return Task.FromResult(true);
        }

        private void AddTutorialController()
        {
            // The tutorial is added only if "saga_tutorial" assets are available, which
            // CheckAndLoadTutorial may have loaded.
            if (AssetsHandler.IsAssetsAvailable("saga_tutorial"))
            {
                SagaTutorialControllerParams tutorialParams = new SagaTutorialControllerParams(Presenter,
                    SagaTutorialModelBuilder.FromWorld(_worldModel, _worldConfigModel, Presenter.IslandSize),
                    SagaTutorialType.World, SagaTutorialStep.WorldStepsPriority);
                _tutorialController =
                    _controllerFactory.CreateEx<SagaTutorialController, SagaTutorialControllerParams>(tutorialParams)
                        .Build();
                AddController(_tutorialController);
            }
        }

        private void ClearTutorial()
        {
            if (_tutorialController != null)
            {
                RemoveController(_tutorialController);
            }
        }

        private async Task<Unit> OpenIsland(string islandId)
        {
            // Stored before the island runs, so a later LastVisitedIsland navigation reopens this
            // island.
            _sagaUserState.IslandId = islandId;

            // The using block disposes the overlay when the island session ends, including when it
            // throws.
            using (_overlayFactory.Show(ViewContext))
            {
                Unit result = await StartClickedIsland()
                    .Then(PostIslandCloseActions, StopToken);
                // The tutorial is rebuilt only if this controller is still alive, for example not
                // after a CloseAll result completed it, so it uses the refreshed models.
                if (IsControllerAlive)
                {
                    ClearTutorial();
                    AddTutorialController();
                }
                return result;
            }
        }

        private void PostIslandCloseActions(SagaPopupResult result)
        {
            // CloseAll from the island also completes the world map with the same result; the view
            // refresh and resubscription below still run.
            if (result == SagaPopupResult.CloseAll)
            {
                Complete(SagaPopupResult.CloseAll);
            }

            RefreshView();
            
            SubscribeForIslandClick();
        }

        private Task<SagaPopupResult> StartClickedIsland()
        {
            return _controllerRunner
                .Run<SagaIslandMainController, SagaIslandMainControllerParameters, SagaPopupResult>(
                    this, new SagaIslandMainControllerParameters(RefreshMap, _worldModel, _assetsProvider),
                    null, null, ViewContext, StopToken);
        }

        private async void RefreshMap()
        {
            // Reloads everything in RefreshData and, only if that succeeds, pushes the data to the
            // presenter again and reattaches both click handlers.
            await RefreshData().ThenIfTrue(SetDataToPresenter, false, StopToken);
        }

        /// <summary>
        /// The base dispose runs first; then the handlers are detached, the screen-closed event is
        /// published, the arena subscription is released if it exists, and the assets provider is
        /// disposed last.
        /// </summary>
        protected override void OnDispose()
        {
            base.OnDispose();

            UnsubscribeForInfoClick();
            
            _eventBusService.PublishSimple("BRITEVEX.Saga", "SagaScreenClosed");
            
            _subscription.DisposeIfNotNull();
            
            UnsubscribeFromIslandClick();
            
            _assetsProvider.Dispose();
        }
    }
}
