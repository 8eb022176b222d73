/*
 * Loads the dash-points state, warms up the arena's images, remote assets and reward texts, then
 * builds the arena's child controllers and customizes its background. OnStart runs this as one
 * chain: fetch data, publish the feature's validity, load assets, create controllers, complete
 * loading. The `ThenIfTrue` step is passed the `bool` from GetAssets, so controller creation
 * appears to depend on the remote assets having loaded. A model-updated handler is attached before
 * the chain starts and detached in OnStop, and it republishes the validity each time the model
 * changes. Every child controller shares the same `_holder` view and the model read once from the
 * service.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using EventBus;
using SF.Common;
using SF.Common.Controllers.Infra;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Dashes.Bar.Assets;
using BRITEVEX.Dashes.Bar.TextProvider;
using BRITEVEX.Dashes.Bar.View;
using BRITEVEX.Dashes.Common.Controller;
using BRITEVEX.DashPoints.API.Model;
using BRITEVEX.DashPoints.API.Service;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.SkuHandler.API.Model;

namespace BRITEVEX.Dashes.Bar.Controller
{
    public class DashesBarArenaViewController : DashesSubFeatureControllerBase
    {
        private readonly IDashesBarArenaHolder _holder;
        private readonly IDashPointsService _dashPointsService;
        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly IControllerFactory _controllerFactory;
        private readonly ICommandFactory _commandFactory;
        private readonly IDashesBarScrollItemImagesProvider _dynamicImagesProvider;
        private readonly IEventBusPublisher _eventBusPublisher;
        private readonly IDashesBarRewardsTextProvider _dashesBarRewardsTextProvider;
        private readonly DashesBarArenaAssetsConfiguration _assetsConfiguration;

        public DashesBarArenaViewController(IDashesBarArenaHolder arenaHolder, IDashPointsService dashPointsService, IRemoteAssetsHandler assetsHandler, IControllerFactory controllerFactory, ICommandFactory commandFactory, IDashesBarScrollItemImagesProvider dynamicImagesProvider, IEventBusPublisher eventBusPublisher, IDashesBarRewardsTextProvider dashesBarRewardsTextProvider, DashesBarArenaAssetsConfiguration assetsConfiguration)
        {
            _holder = arenaHolder;
            _dashPointsService = dashPointsService;
            _assetsHandler = assetsHandler;
            _controllerFactory = controllerFactory;
            _commandFactory = commandFactory;
            _dynamicImagesProvider = dynamicImagesProvider;
            _eventBusPublisher = eventBusPublisher;
            _dashesBarRewardsTextProvider = dashesBarRewardsTextProvider;
            _assetsConfiguration = assetsConfiguration;
        }

        protected override void OnInitialize()
        {
        }

        protected override void OnStart()
        {
            // The handler is attached before the data request so an update raised while loading
            // still republishes the feature state.
            _dashPointsService.DashesBarModelUpdated += OnModelUpdated;
            
            // The predicate passed to `ThenIf` always returns true after publishing. The `bool`
            // that `ThenIfTrue` receives comes from GetAssets. CompleteLoad runs last in the
            // chain.
            Observable.FromAsync(GetDashesBarInfo)
                .ThenIf(ProcessDashesBarFeatureState, GetAssets, false, StopToken)
                .ThenIfTrue(CreateControllers, false, StopToken)
                .Then(CompleteLoad, StopToken);
        }

        private Task<DashPointsStateModel> GetDashesBarInfo() => _dashPointsService.GetData(StopToken);

        /// <summary>
        /// Starts three loads at once and reports only the remote asset request's outcome. Image
        /// precaching or reward-text setup may fail without blocking the arena.
        /// </summary>
        private async Task<bool> GetAssets()
        {
            // Reads the model the service has cached, which the preceding GetData call in the
            // chain is expected to have filled.
            var model = _dashPointsService.DashPointsStateModel;

            var precacheNodesTask = _dynamicImagesProvider.PrecacheNodes(model, StopToken);
            var remoteAssetsTask = _assetsHandler.RequestAndWait("dashes_bar_arena", StopToken);
            var preloadSkuRewardsCopyTask = _dashesBarRewardsTextProvider.Setup(ExtractSkuIdsFromBundles(model.Milestones), "dashes_dynamic_skus", StopToken);
            try
            {
                // `Task.WhenAll` rethrows the first failure. It is swallowed so all three tasks
                // have finished before their states are checked.
                await Task.WhenAll(precacheNodesTask, remoteAssetsTask, preloadSkuRewardsCopyTask);
            }
            catch (Exception)
            {
                // Individual task states are inspected below.
            }

            // Reading `Result` on a faulted or canceled task would throw, so those states are
            // mapped to false first.
            if (remoteAssetsTask.IsFaulted || remoteAssetsTask.IsCanceled)
            {
                return false;
            }
            return remoteAssetsTask.Result;
        }
        
        /// <summary>
        /// Flattens the SKU units of the milestones' reward bundles into a single `SkuModel` array.
        /// No milestones gives an empty array.
        /// </summary>
        private SkuModel[] ExtractSkuIdsFromBundles(DashPointsMilestoneModel[] dashesBarMilestoneModels)
        {
            return dashesBarMilestoneModels
                .SelectMany(model => 
                    new [] {model.FreeReward.BundleModel, model.FreeReward.BundleModel})
                .SelectMany(model => model.AllSkuUnits)
                .Select(b => (SkuModel)b)
                .ToArray();
        }

        /// <summary>
        /// Runs after assets are loaded, because the child controllers and the background use them.
        /// The chain's `bool` is the background customization result, not the outcome of creating
        /// the controllers.
        /// </summary>
        private Task<bool> CreateControllers()
        {
            var dashesBarModel = _dashPointsService.DashPointsStateModel;
            CreateTimerController(dashesBarModel);
            CreateMilestoneProgressController(dashesBarModel);
            CreateDashBarScrollController(dashesBarModel);
            CreatePurchasePanelController(dashesBarModel);
            CreateDashesBarHighlightRewardsTabController(dashesBarModel);
            return CustomizeBackground();
        }
        
        private void CreateTimerController(DashPointsStateModel dashesBarModel)
        {
            var timerController = _controllerFactory.CreateEx<DashesBarTimerController>(new DashesBarTimerController.Parameters(_holder, dashesBarModel))
                .Build();
            AddController(timerController);
        }
        
        private void CreateMilestoneProgressController(DashPointsStateModel dashesBarModel)
        {
            var milestoneProgressController = _controllerFactory.CreateEx<DashesBarMilestoneProgressController>(new DashesBarMilestoneProgressController.Parameters(_holder, dashesBarModel))
                .Build();
            AddController(milestoneProgressController);
        }

        private void CreateDashBarScrollController(DashPointsStateModel dashesBarModel)
        {
            // The scroll controller also receives the rewards text provider, which GetAssets has
            // already set up.
            var dashBarScrollController = _controllerFactory.CreateEx<DashesBarScrollController>(new DashesBarScrollController.Parameters(_holder, dashesBarModel, _dashesBarRewardsTextProvider))
                .WithContext(ViewContext)
                .Build();
            AddController(dashBarScrollController);
        }
        
        private void CreatePurchasePanelController(DashPointsStateModel dashesBarModel)
        {
            var dashBarPurchasePanelController = _controllerFactory.CreateEx<DashesBarPurchasePanelController>(new DashesBarPurchasePanelController.Parameters(_holder, dashesBarModel))
                .WithContext(ViewContext)
                .Build();
            AddController(dashBarPurchasePanelController);
        }

        private void CreateDashesBarHighlightRewardsTabController(DashPointsStateModel dashesBarModel)
        {
            var highlightRewardsTabController = _controllerFactory.CreateEx<DashesBarHighlightRewardsTabController>(new DashesBarHighlightRewardsTabController.Parameters(_holder))
                .Build();
            AddController(highlightRewardsTabController);
        }

        private Task<bool> CustomizeBackground()
        {
            // The `Optional` strategy is passed for the arena background customization.
            return _commandFactory.Get<IDynamicAssetsCustomizationCommand>().CustomizeAsMedia(_assetsConfiguration.DashesBarAssetId, new[] { "ArenaBackground" }, _holder, DynamicAssetsCustomizationStrategy.Optional, StopToken);
        }

        private void OnModelUpdated()
        {
            ProcessDashesBarFeatureState(_dashPointsService.DashPointsStateModel);
        }

        /// <summary>
        /// Publishes the model's `IsValid` flag on the bus. It returns true so it can also act as
        /// the chain's predicate.
        /// </summary>
        private bool ProcessDashesBarFeatureState(DashPointsStateModel model)
        {
            _eventBusPublisher.Publish("BRITEVEX.Dashes.Bar", "ProcessFeatureState", model.IsValid);
            return true;
        }

        protected override void OnStop()
        {
            // The images provider is disposed on stop, not on dispose.
            _dynamicImagesProvider.Dispose();
            _dashPointsService.DashesBarModelUpdated -= OnModelUpdated;
        }

        protected override void OnDispose()
        {
        }
    }
}
