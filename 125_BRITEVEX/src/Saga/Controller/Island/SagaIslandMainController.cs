/*
 * Drives the saga island popup. Before the view is shown, it asks for adventure machines to be
 * updated, loads and stores the current island's combined model, finds the neighbouring islands,
 * fetches the bundles that steps refer to, prepares their SKU icons, subscribes to two event-bus
 * notifications and attaches an expiration child controller. Once the data is set, presenter click
 * events lead to handlers for machines, prizes, jackpots, streak rewards, info and island
 * navigation. Each collect or gate action reloads the island model, stores it and refreshes the
 * step presenters. It then compares the exit step's status in the saved and active models to
 * decide whether to show a completion popup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using EventBus;
using EventBus.Events.Data;
using EventBus.Extensions;
using Linq.Extras;
using Monosyne;
using Monosyne.Ext;
using SF.Common;
using SF.Common.Controllers.Infra;
using SF.Common.Time;
using SF.Common.View.Communication;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Bundles.API;
using BRITEVEX.Bundles.API.Model;
using BRITEVEX.DashPoints.API.Model;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.Saga.Command;
using BRITEVEX.Saga.Contracts;
using BRITEVEX.Saga.Controller.Popup;
using BRITEVEX.Saga.Enum;
using BRITEVEX.Saga.Model;
using BRITEVEX.Saga.Service;
using BRITEVEX.Saga.Settings;
using BRITEVEX.Saga.Storage;
using BRITEVEX.Saga.Tutorial;
using BRITEVEX.Saga.Tutorial.Controller;
using BRITEVEX.Saga.Tutorial.Controller.OnlyIslandsFlow;
using BRITEVEX.Saga.Tutorial.Model;
using BRITEVEX.Saga.Tutorial.Model.Builder;
using BRITEVEX.Saga.View;
using BRITEVEX.Saga.View.Interface;
using BRITEVEX.Saga.View.Island;
using BRITEVEX.Saga.View.Presenter;
using BRITEVEX.SkuHandler.API.Factory;
using XLog;

namespace BRITEVEX.Saga.Controller.Island
{
    /// <summary>
    /// Visual layer of saga world
    /// </summary>
    public class SagaIslandMainController : SagaPopupControllerBase<SagaIslandPresenter, SagaIslandView, ISagaIslandView>
    {
        /// <summary>
        /// Milliseconds that HandleGate waits before it sends the gate-open request for a gate
        /// found ready when the island opens.
        /// </summary>
        private const int DelayForOpenGateMs = 1500;
        
        private readonly ISagaService _sagaService;
        private readonly IEventBusService _eventBusService;
        private readonly SagaUserStateStorage _sagaUserState;
        private readonly ICommandFactory _commandFactory;
        private readonly IBundlesService _bundlesService;
        private readonly IScrollSkuIconFactory _skuIconFactory;
        private readonly IControllerRunner _controllerRunner;
        private readonly IDelayWrapper _delayWrapper;
        private readonly IObservableViewContext _observableViewContext;
        private readonly IControllerFactory _controllerFactory;
        private readonly ISagaSettings _sagaSettings;
        private readonly ISagaIslandCombinedModelsStorage _islandCombinedModelsStorage;
        private readonly SagaDynamicAssetsProvider _assetsProvider;
        /// <summary>
        /// Taken from the parameters and called without a null check on island expiry, before each
        /// forced reload after a successful collect, and when the completion popup is about to
        /// show.
        /// </summary>
        private readonly Action RefreshHandler;

        /// <summary>
        /// Replaced by UpdateWorldModel after an island-complete popup, and only in the
        /// only-islands flow; otherwise it keeps the model passed in the parameters.
        /// </summary>
        private SagaWorldInfoModel _worldInfoModel;
        /// <summary>
        /// Created once in PrepareData; UpdateIslandExpiration calls it without a null check, so
        /// OpenIsland relies on PrepareData having reached AddEventIslandExpirationController.
        /// </summary>
        private SagaIslandExpirationController _expirationController;
        /// <summary>
        /// Stays null unless TryAddIslandsTutorial ran, which happens only in the only-islands
        /// flow; OpenStarStreakInfoPopup branches on this null.
        /// </summary>
        private IslandsTutorialController _onlyIslandsTutorialController;
        /// <summary>
        /// False until the first SetData step of TrySetData completes; nothing in this class sets
        /// it back to false.
        /// </summary>
        private bool _useNewestModel;
        /// <summary>
        /// Filled by SubscribeOnEventBus during PrepareData and disposed in OnStop.
        /// </summary>
        private IDisposable[] _subscriptions;
        /// <summary>
        /// Started by RefreshJackpotsPrizePoolData and awaited later by InitializeSagaJackpot, so
        /// LoadData must have run before the island is reported as opened.
        /// </summary>
        private Task<UnitSerializable> _refreshSagaJackpotTask;
        /// <summary>
        /// Keyed by navigation direction and rebuilt for _sagaUserState.IslandId by
        /// FindNeighborsIslands; callers index it directly with NextIsland or PreviousIsland.
        /// </summary>
        private Dictionary<SagaNavigationType, SagaIslandPreviewModel> _islandNeighbors
            = new Dictionary<SagaNavigationType, SagaIslandPreviewModel>();
        /// <summary>
        /// Starts empty so TrySetData can pass it even when no bundle request has returned;
        /// HaveBundles overwrites it on every load, including with an empty array.
        /// </summary>
        private BundleModel[] _bundles = new BundleModel[0];
        
        protected override XLog.Logger Log => XLog.LogManager.Default.GetLogger(nameof(SagaIslandMainController));

        /// <summary>
        /// Until SwitchToNewestModel runs, this reads the saved-or-active model chosen by the
        /// storage's priority; after that it always reads the active model, so later steps see
        /// results of collects and gates.
        /// </summary>
        private SagaIslandCombinedModel CombinedModel =>
            _useNewestModel
                ? _islandCombinedModelsStorage.GetCurrentIslandActiveModel()
                : _islandCombinedModelsStorage.GetCurrentIslandSavedOrActiveModelByPriority();

        public SagaIslandMainController(
            SagaIslandMainControllerParameters parameters, 
            IPresenterFactory presenterFactory,
            IRemoteAssetsHandler assetsHandler,
            ISagaService sagaService, 
            IEventBusService eventBusService, 
            SagaUserStateStorage sagaUserStateStorage,
            ICommandFactory commandFactory, 
            IBundlesService bundlesService,
            IScrollSkuIconFactory skuIconFactory,
            IControllerFactory controllerFactory,
            IControllerRunner controllerRunner,
            IDelayWrapper delayWrapper,
            IObservableViewContext observableViewContext,
            ISagaSettings sagaSettings, 
            ISagaIslandCombinedModelsStorage islandCombinedModelsStorage) 
            : base(presenterFactory, assetsHandler)
        {
            RefreshHandler = parameters.RefreshHandler;
            _worldInfoModel = parameters.WorldConfigModel;
            _assetsProvider = parameters.DynamicAssetsProvider;
            _sagaService = sagaService;
            _eventBusService = eventBusService;
            _sagaUserState = sagaUserStateStorage;
            _commandFactory = commandFactory;
            _bundlesService = bundlesService;
            _skuIconFactory = skuIconFactory;
            _controllerRunner = controllerRunner;
            _delayWrapper = delayWrapper;
            _observableViewContext = observableViewContext;
            _sagaSettings = sagaSettings;
            _islandCombinedModelsStorage = islandCombinedModelsStorage;
            _controllerFactory = controllerFactory;
        }

        protected override string AssetsTag => "saga_island";

        /// <summary>
        /// Order matters: the machine update finishes first, then LoadData(true) forces a fresh
        /// island fetch. AllDataReady checks the SKU result and a non-empty model before the
        /// event-bus subscriptions are made. The expiration controller is added last.
        /// </summary>
        protected override Task<bool> PrepareData()
        {
            return Observable.FromAsync(UpdateSagaMachinesIfNeeded)
                .ThenIf(() => true, 
                    () => LoadData(true), 
                    false, 
                    StopToken)
                .ThenIf(AllDataReady,
                    SubscribeOnEventBus, 
                    false, 
                    StopToken)
                .ThenIfTrue(AddEventIslandExpirationController, false, StopToken);
        }

        /// <summary>
        /// Starts the prize-pool refresh without awaiting it and returns true at once, so loading
        /// continues while the request runs; the stored task is awaited in InitializeSagaJackpot.
        /// </summary>
        private Task<bool> RefreshJackpotsPrizePoolData()
        {
            _refreshSagaJackpotTask = _eventBusService.PublishRequestSafe<UnitSerializable>(
                "BRITEVEX.SagaJackpot",
                "RefreshDataInPrizePoolRepository",
                UnitSerializable.Nothing,
                default);
            return Task.FromResult(true);
        }
        
        /// <summary>
        /// Runs each time OnIslandOpened fires, including after every island switch. It waits for
        /// the prize-pool refresh started during LoadData, asks for the jackpot panel, then
        /// publishes the restore request.
        /// </summary>
        private Task<bool> InitializeSagaJackpot()
        {
            return Observable.FromAsync(() => _refreshSagaJackpotTask)
                .ThenIf(() => true, 
                    CreateJackpotPanelController, 
                    false, 
                    StopToken)
                .ThenIfTrue(StartJackpotRecoveryFlow, false, StopToken);
        }

        /// <summary>
        /// GetIslandInfo fetches the model. CheckAndSaveIslandModel stores it when it is not empty,
        /// and only then do the jackpot refresh, neighbour lookup, bundle request and SKU setup
        /// follow. When there are no bundles, HaveBundles is false and the true fallback lets
        /// PrepareData still pass AllDataReady.
        /// </summary>
        private Task<bool> LoadData(bool reloadIsland)
        {
            return Observable.FromAsync(() => GetIslandInfo(reloadIsland))
                .ThenIf(CheckAndSaveIslandModel, 
                    RefreshJackpotsPrizePoolData, 
                    false, 
                    StopToken)
                .ThenIfTrue(FindNeighborsIslands, true, StopToken)
                .ThenIfTrue(RequestBundles, new BundleModel[0],  StopToken)
                .ThenIf(HaveBundles,SetupSkus, true, StopToken);
        }

        /// <summary>
        /// Publishes the request without awaiting it and ignores its result. It needs a live
        /// Presenter because the panel is placed into Presenter.JackpotPanelContainer.
        /// </summary>
        private Task<bool> CreateJackpotPanelController()
        {
            _eventBusService.PublishRequestSafe<SagaJackpotPanelCreationResult>(
                    "BRITEVEX.Saga", 
                    "CreateSagaJackpotPanel",
                    new SagaJackpotPanelData
                    {
                        ViewContextId = ViewContext.Id,
                        PanelContainerId = Presenter.JackpotPanelContainer.Id,
                        IsMinimizable = false,
                        Source = SagaJackpotPanelData.SourceType.IslandPopup
                    },
                    default);
            return Task.FromResult(true);
        }
        
        /// <summary>
        /// Returns the request task, so PrepareData waits for the "adventures" machine group update
        /// before any island data is loaded.
        /// </summary>
        private Task<UnitSerializable> UpdateSagaMachinesIfNeeded()
        {
            return _eventBusService.PublishRequestSafe<UnitSerializable>(
                "BRITEVEX.Machines",
                "UpdateMachinesByGroupId",
                new UpdateMachinesByTypeCommandParams { MachineType = "adventures" },
                default);
        }

        /// <summary>
        /// Reads _sagaUserState.IslandId, so OpenIsland must set the new id before LoadData reaches
        /// this step.
        /// </summary>
        private Task<bool> FindNeighborsIslands()
        {
            _islandNeighbors = _worldInfoModel.GetIslandNeighbors(_sagaUserState.IslandId);
            return Task.FromResult(true);
        }

        /// <summary>
        /// forceReload is true from PrepareData and after collects, and false when moving between
        /// islands.
        /// </summary>
        private Task<SagaIslandCombinedModel> GetIslandInfo(bool forceReload)
        {
            return _commandFactory
                .Get<SagaGetIslandCombinedModelCommand>()
                .Execute(forceReload, StopToken);
        }

        /// <summary>
        /// In the only-islands flow it first removes any earlier handler, so at most one
        /// OnInfoClicked stays attached after each return from the info popup; in the other flow
        /// the button is hidden and no handler is added.
        /// </summary>
        private Task<bool> SubscribeForInfoClick()
        {
            if (_sagaSettings.IsOnlyIslandsFlow)
            {
                UnsubscribeForInfoClick();
                Presenter.InfoClicked += OnInfoClicked;
                Presenter.ShowInfoButton();    
            }
            else
            {
                Presenter.HideInfoButton();
            }
            return Task.FromResult(true);
        }

        private void UnsubscribeForInfoClick()
        {
            if (Presenter != null)
            {
                Presenter.InfoClicked -= OnInfoClicked;
            }
        }

        /// <summary>
        /// Detaches itself while the info popup runs so repeated taps cannot stack popups, then
        /// resubscribes through SubscribeForInfoClick when the popup finishes.
        /// </summary>
        private void OnInfoClicked()
        {
            UnsubscribeForInfoClick();
            _controllerRunner.Run<SagaInfoPopupController, SagaPopupResult>(
                this, 
                null, 
                null, 
                ViewContext, 
                StopToken).Then(SubscribeForInfoClick, StopToken);
        }
        
        /// <summary>
        /// Stores the model under the current island id and returns the same flag, so an empty
        /// model both skips the save and makes the following ThenIf steps take their fallback.
        /// </summary>
        private bool CheckAndSaveIslandModel(SagaIslandCombinedModel model)
        {
            var result = IsIslandModelCorrect(model.IslandModel);
            if (result)
            {
                _islandCombinedModelsStorage.SaveIslandCombinedModel(_sagaUserState.IslandId, model);
            }
            return result;
        }

        /// <summary>
        /// Compares against the SagaIslandModel.Empty sentinel rather than checking for null.
        /// </summary>
        private bool IsIslandModelCorrect(SagaIslandModel model)
        {
            if (model == SagaIslandModel.Empty)
            {
                Log.Warn("Saga model is empty.");
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// Collects the distinct non-empty bundle ids of all steps. For example, step ids "a", "",
        /// "a", "b" give ["a", "b"]. With no ids, no request is sent and an empty array is
        /// returned.
        /// </summary>
        private Task<BundleModel[]> RequestBundles()
        {
            var containedBundles = CombinedModel.IslandModel.Steps
                .Where(step=>!string.IsNullOrEmpty(step.StepData.BundleId))
                .Select(step=>step.StepData.BundleId)
                .Distinct()
                .ToArray();
            
            return containedBundles.Length > 0 
                ? _bundlesService.GetBundlesListWithCache(containedBundles) 
                : Task.FromResult(new BundleModel[0]);
        }
        
        /// <summary>
        /// Stores the array as a side effect before testing it, so an island without bundles clears
        /// the previous island's bundles.
        /// </summary>
        private bool HaveBundles(BundleModel[] bundles)
        {
            _bundles = bundles;
            return _bundles.Length > 0;
        }

        /// <summary>
        /// Flattens the SKU units of every bundle into one array for the icon factory under the
        /// "saga_dynamic_skus" key.
        /// </summary>
        private Task<bool> SetupSkus()
        {
            var allSkuUnitsSelector = _bundles
                .SelectMany(b => b.AllSkuUnits)
                .ToArray();

            return _skuIconFactory.Setup(allSkuUnitsSelector, "saga_dynamic_skus", StopToken);
        }

        /// <summary>
        /// areSkusReady is the result of LoadData, which is true when there were no bundles to set
        /// up.
        /// </summary>
        private bool AllDataReady(bool areSkusReady) 
            => areSkusReady && IsIslandModelCorrect(CombinedModel.IslandModel);

        /// <summary>
        /// A machine starting to switch games turns into a navigation-type change, and an island
        /// expiring closes this popup.
        /// </summary>
        private Task<bool> SubscribeOnEventBus()
        {
            _subscriptions = new IDisposable[]
            {
                _eventBusService.SubscribeSimple("BRITEVEX.Machines", "StartSwitchingGame", OnStartMachine),
                _eventBusService.SubscribeSimple("BRITEVEX.Saga", "IslandExpired", OnIslandExpired),
            };
            return Task.FromResult(true);
        }

        /// <summary>
        /// Calls the refresh callback before completing with Nothing, so the owner can rebuild its
        /// state while this popup closes.
        /// </summary>
        private void OnIslandExpired()
        {
            RefreshHandler();
            Complete(SagaPopupResult.Nothing);
        }

        /// <summary>
        /// Uses the active model's expiration directly rather than CombinedModel; later island
        /// switches update it through UpdateIslandExpiration instead of creating another
        /// controller.
        /// </summary>
        private Task<bool> AddEventIslandExpirationController()
        {
            var expirationControllerParameters = new SagaIslandExpirationControllerParameters(
                _islandCombinedModelsStorage.GetCurrentIslandActiveModel().IslandModel.Expiration);

            _expirationController = _controllerFactory.CreateEx(
                    expirationControllerParameters)
                .Build();

            AddController(_expirationController);
            return Task.FromResult(true);
        }

        /// <summary>
        /// Publishes the OtherIsland navigation type as an int without awaiting a response.
        /// </summary>
        private void OnStartMachine()
        {
            var param = new SagaNavigationParameters { NavigationType = (int)SagaNavigationType.OtherIsland };
            _eventBusService.PublishRequestWithoutResponseSafe("BRITEVEX.Saga", 
                "ChangeNavigationType", 
                param,
                default);
        }

        /// <summary>
        /// OnIslandOpened is attached and tutorial loading starts before SetData, so both run in
        /// parallel; the tutorial task is awaited in the middle of the chain. SetData reads
        /// CombinedModel in saved-or-active mode, and every later step reads the active model after
        /// SwitchToNewestModel. OpenIsland also runs this chain for each new island.
        /// </summary>
        protected override Task<bool> TrySetData()
        {
            Presenter.Opened += OnIslandOpened;
            var tutorialTask = CheckAndLoadTutorial();
            return Observable.FromAsync(() =>
                    Presenter.SetData(
                            CombinedModel,
                            _skuIconFactory,
                            _bundles,
                            StopToken,
                            _islandNeighbors,
                            _worldInfoModel.EventIsland,
                            _assetsProvider,
                            IsEventIsland)
                        .ThenIfTrue(SwitchToNewestModel, false, StopToken)
                        .ThenIfTrue(() => Presenter.SetRewardItem(CombinedModel, StopToken), false, StopToken)
                        .ThenIfTrue(()=>Presenter.SetPositionsForScroll(CombinedModel.IslandModel), false, StopToken)
                        .ThenIfTrue(()=>Presenter.SetPoints(CombinedModel.IslandModel.TotalSagaPoints), false, StopToken)
                        .ThenIfTrue(SubscribeOnStepClicked, false, StopToken)
                        .ThenIfTrue(SubscribeForInfoClick, false, StopToken)
                        .ThenIfTrue(() => tutorialTask, false, StopToken)
                        .ThenIfTrue(InitPostOpenActions, false, StopToken)
                        .ThenIfTrue(SubscribeOnIslandNavigation, false, StopToken)
                        .ThenIfTrue(SubscribeOnStarStreakClick, false, StopToken));
        }

        /// <summary>
        /// A one-way switch; see CombinedModel.
        /// </summary>
        private Task<bool> SwitchToNewestModel()
        {
            _useNewestModel = true;
            return Task.FromResult(true);
        }

        /// <summary>
        /// Each of the three step events is added once here; HandleMachine, HandlePrize and
        /// HandleJackpot later detach and reattach their own handlers.
        /// </summary>
        private Task<bool> SubscribeOnStepClicked()
        {
            Presenter.MachineClicked += HandleMachine;
            Presenter.CollectPrizeClicked += HandlePrize;
            Presenter.CollectJackpotClicked += HandleJackpot;
            return Task.FromResult(true);
        }
        
        private Task<bool> SubscribeOnIslandNavigation()
        {
            Presenter.OnMoveToIsland += OnMoveToIsland;
            
            return Task.FromResult(true);
        }
        
        private Task<bool> SubscribeOnStarStreakClick()
        {
            Presenter.StreakRewardIconClicked += OpenStarStreakInfoPopup;
            return Task.FromResult(true);
        }

        /// <summary>
        /// Unsubscribes first so repeated taps cannot open several popups, and resubscribes only
        /// after the popup and tutorial tooltip chain ends. The tooltip is shown only when
        /// _onlyIslandsTutorialController is set, and TryAddIslandsTutorial sets it only in the only-islands flow.
        /// </summary>
        private async void OpenStarStreakInfoPopup()
        {
            Presenter.StreakRewardIconClicked -= OpenStarStreakInfoPopup;
            
            // The milestone free rewards are sorted by points needed before they go to the streak
            // info popup.
            var streakRewards = CombinedModel.DashPointsModel.Milestones
                .Select(m => m.FreeReward)
                .OrderBy(m => m.PointsNeeded)
                .ToList();
            
            // The tooltip is hidden before the popup opens, in both branches.
            var popupTask = Observable.FromAsync(Presenter.HideStreakTooltip)
                .Then(() => RunStreakInfoPopupController(streakRewards), StopToken);
            if (_onlyIslandsTutorialController == null)
            {
                await popupTask.Then(SubscribeOnStarStreakClick, StopToken);
                return;
            }
            await popupTask
                .Then(_onlyIslandsTutorialController.ShowTutorialNewMachineUnlockedTooltip, StopToken)
                .Then(SubscribeOnStarStreakClick, StopToken);
        }

        private Task<SagaPopupResult> RunStreakInfoPopupController(List<DashPointsRewardModel> streakRewards)
        {
            return _controllerRunner
                .Run<SagaStreakInfoPopupController, SagaStreakInfoPopupControllerParams, SagaPopupResult>(
                    this,
                    new SagaStreakInfoPopupControllerParams(streakRewards, CombinedModel.DashPointsModel.CurrentPoints),
                    null, 
                    null,
                    ViewContext,
                    StopToken);
        }

        /// <summary>
        /// The LINQ query is deferred and enumerated once by the foreach, against the model
        /// returned by CombinedModel when the loop starts. Rewards ready to collect are taken in
        /// ascending PointsNeeded order. For each one, the collect controller runs; on Success the
        /// model is reloaded and stored and the streak icon updated. The loop stops if the
        /// controller is no longer alive, and the method returns true either way.
        /// </summary>
        private async Task<bool> CheckAndCollectStreakRewards()
        {
            var rewardIds = CombinedModel.DashPointsModel.Milestones
                .Select(m => m.FreeReward)
                .Where(r => r.State == DashPointsRewardState.CollectAvailable)
                .OrderBy(m => m.PointsNeeded)
                .Select(r => r.RewardId);
           
            foreach (var rewardId in rewardIds)
            {
                if (!IsControllerAlive)
                {
                    break;
                }

                await Observable.FromAsync(() => CollectSingleStreakReward(rewardId))
                    .Then(CheckStreakRewardCollectStatus, StopToken)
                    .Then(TryGetIslandInfo, StopToken)
                    .ThenIf(CheckAndSaveIslandModel, UpdateStreakIcon, false, StopToken);
            }
            return true;
        }

        /// <summary>
        /// Runs one collect controller for a single reward id and returns its popup result.
        /// </summary>
        private Task<SagaPopupResult> CollectSingleStreakReward(string rewardId)
        {
            return _controllerRunner
                .Run<SagaStreakCollectRewardsController, SagaStreakCollectRewardsControllerParams, SagaPopupResult>(
                    this,
                    new SagaStreakCollectRewardsControllerParams(rewardId),
                    null, 
                    null,
                    ViewContext,
                    StopToken);
        }

        /// <summary>
        /// Only Success counts as collected; any other result leads TryGetIslandInfo to return the
        /// empty model, which skips the save.
        /// </summary>
        private Task<bool> CheckStreakRewardCollectStatus(SagaPopupResult result)
        {
            var hasNoErrors = result == SagaPopupResult.Success;
            return Task.FromResult(hasNoErrors);
        }

        /// <summary>
        /// Updates the reward item first, then shows the next-reward tooltip if the item was set
        /// and at least one reward remains uncollected.
        /// </summary>
        private Task<bool> UpdateStreakIcon()
        {
            return Presenter.SetRewardItem(CombinedModel, StopToken)
                .ThenIf(HasNotCollectedStreakRewards, Presenter.ShowStreakNextRewardTooltip, false, StopToken);
        }

        /// <summary>
        /// Example: with three milestones where two are Collected and one is CollectAvailable, this
        /// returns true when streakRewardCreated is true.
        /// </summary>
        private bool HasNotCollectedStreakRewards(bool streakRewardCreated)
        {
            return streakRewardCreated && CombinedModel.DashPointsModel.Milestones
                .Any(m => m.FreeReward.State != DashPointsRewardState.Collected);
        }

        private void UnsubscribeFromStepsClicked()
        {
            if (Presenter != null)
            {
                Presenter.MachineClicked -= HandleMachine;
                Presenter.CollectPrizeClicked -= HandlePrize;
                Presenter.CollectJackpotClicked -= HandleJackpot;
            }
        }

        private void UnsubscribeFromIslandMapNavigation()
        {
            if (Presenter != null)
            {
                Presenter.OnMoveToIsland -= OnMoveToIsland;
            }
        }

        /// <summary>
        /// Event island and last available island open directly. Next and previous open only when
        /// the neighbour's status is Unlocked, and a locked neighbour is ignored. Any other
        /// direction does nothing.
        /// </summary>
        private async void OnMoveToIsland(SagaNavigationType stepDirection)
        {
            switch (stepDirection)
            {
                case SagaNavigationType.EventIsland:
                    await OpenIsland(_worldInfoModel.EventIsland.IslandId);
                    break;
                
                case SagaNavigationType.LastAvailableIsland:
                    var lastIslandId = _worldInfoModel.GetLastAvailableIsland().IslandId;
                    await OpenIsland(lastIslandId);
                    break;

                case SagaNavigationType.NextIsland:
                case SagaNavigationType.PreviousIsland:
                    var island = _islandNeighbors[stepDirection];
                    var isLocked = island.Status != SagaIslandStatus.Unlocked;
                    
                    if(isLocked)
                        break;

                    await OpenIsland(island.IslandId);
                    break;
            }
        }

        /// <summary>
        /// Step and map handlers are removed first so taps during the transition do not act on the
        /// old island, and IslandId is set before LoadData because fetching, saving and neighbour
        /// lookup read it. The steps then run in this order: clouds close, data loads without a
        /// forced reload, old steps clear, new data is set, expiration updates and clouds reveal
        /// the new island.
        /// </summary>
        private Task<bool> OpenIsland(string islandId)
        {
            UnsubscribeFromStepsClicked();
            UnsubscribeFromIslandMapNavigation();
            _sagaUserState.IslandId = islandId;
            
            return Observable.FromAsync(CloseClouds)
                .ThenIfTrue(() => LoadData(false),
                    false, 
                    StopToken)
                .ThenIfTrue(ClearStepsView, false, StopToken)
                .ThenIfTrue(TrySetData, 
                    false, 
                    StopToken)
                .ThenIfTrue(UpdateIslandExpiration,false,StopToken)
                .ThenIfTrue(RevealNewIsland, false, StopToken);
        }

        private async Task<bool> CloseClouds()
        {
            await Presenter.CloseClouds();
            return true;
        }

        /// <summary>
        /// Also removes the streak handler, because TrySetData adds it again through
        /// SubscribeOnStarStreakClick.
        /// </summary>
        private Task<bool> ClearStepsView()
        {
            Presenter.StreakRewardIconClicked -= OpenStarStreakInfoPopup;
            Presenter.ClearSteps();
            return Task.FromResult(true);
        }

        private Task<bool> UpdateIslandExpiration()
        {
            _expirationController.UpdateExpiration(CombinedModel.IslandModel.Expiration);
            return Task.FromResult(true);
        }

        /// <summary>
        /// Calls OnIslandOpened itself after the clouds open, which sets up the jackpot panel and
        /// checks for a ready gate on the new island.
        /// </summary>
        private async Task<bool> RevealNewIsland()
        {
            await Presenter.ShowClouds();
            OnIslandOpened();
            return true;
        }

        /// <summary>
        /// Skipped in the only-islands flow, where TryAddIslandsTutorial is used instead. Otherwise
        /// the island tutorial is built from the model and the presenter's scale coefficient only
        /// when assets load and the controller is still alive. It returns true in all cases, so a
        /// failed load does not stop TrySetData.
        /// </summary>
        private async Task<bool> CheckAndLoadTutorial()
        {
            if (_sagaSettings.IsOnlyIslandsFlow)
            {
                return true;
            }
            var isSuccess = await _commandFactory.Get<SagaLoadTutorialAssetsCommand>()
               .CheckAndLoadIslandTutorial(StopToken);

            if (isSuccess && IsControllerAlive)
            {
                var parameters = new SagaTutorialControllerParams(
                    Presenter,
                    SagaTutorialModelBuilder.FromIsland(CombinedModel.IslandModel, Presenter.GetScaleCoefficient()),
                    SagaTutorialType.Island,
                    SagaTutorialStep.IslandStepsPriority
                );

                var tutorial = _controllerFactory.CreateEx(parameters).Build();
                AddController(tutorial);
            }

            return true;
        }

        /// <summary>
        /// Requests the island-complete and reward popup assets ahead of time and waits for the
        /// view's auto-scroll to end before running post-open work.
        /// </summary>
        private Task<bool> InitPostOpenActions()
        {
            PreCachePopupAssets();
            
            Presenter.View.AutoScrollFinished += OnAutoScrollFinished;
            
            return Task.FromResult(true);
        }

        private void PreCachePopupAssets()
        {
            AssetsHandler.RequestResources("saga_island_complete_popup");
            AssetsHandler.RequestResources("saga_reward_popup");
        }

        /// <summary>
        /// A one-shot handler that detaches itself. It updates step presenters, collects pending
        /// streak rewards, then checks the completion popup; TryAddIslandsTutorial is chained with
        /// Then, so it runs after the other steps.
        /// </summary>
        private void OnAutoScrollFinished()
        {
            Presenter.View.AutoScrollFinished -= OnAutoScrollFinished;
            UpdateStepPresenters().ThenIfTrue(CheckAndCollectStreakRewards, false, StopToken)
                .ThenIfTrue(ShowIslandCompletePopupIfNeeded, false, StopToken)
                .Then(TryAddIslandsTutorial, StopToken);
        }

        /// <summary>
        /// Does nothing when no gate qualifies; GetFirstOpenGate returns the Empty sentinel in that
        /// case.
        /// </summary>
        private void CheckAndOpenGate()
        {
            var openGate = GetFirstOpenGate();
            if (openGate != SagaStepModel.Empty)
            {
                HandleGate(openGate);
            }
        }

        private void OnIslandOpened()
        {
            InitializeSagaJackpot();
            CheckAndOpenGate();
        }

        /// <summary>
        /// Creates and adds a new tutorial controller each time it is called in the only-islands
        /// flow, and replaces the stored reference with it.
        /// </summary>
        private void TryAddIslandsTutorial()
        {
            if (!_sagaSettings.IsOnlyIslandsFlow)
            {
                return;
            }
            var parameters = new IslandsTutorialControllerParameters(
                Presenter,
                CombinedModel.IslandModel,
                _worldInfoModel);
            
            _onlyIslandsTutorialController = _controllerFactory
                .CreateEx(parameters)
                .Build();

            AddController(_onlyIslandsTutorialController);
        }

        private Task<bool> StartJackpotRecoveryFlow()
        {
            _eventBusService.PublishSimple(
                "BRITEVEX.Saga", 
                "StartSagaJackpotRestoring");

            return Task.FromResult(true);
        }

        /// <summary>
        /// A gate qualifies only when it is Open and its MaxCurrencyReached flag is set; the null
        /// from FirstOrDefault becomes SagaStepModel.Empty.
        /// </summary>
        private SagaStepModel GetFirstOpenGate()
        {
            return CombinedModel.IslandModel.Steps.FirstOrDefault(model =>
                model.Type == SagaIslandStepType.Gate
                && model.Status == SagaIslandStepStatus.Open
                && model.MaxCurrencyReached) ?? SagaStepModel.Empty;
        }

        /// <summary>
        /// After the delay, the gate-open request returns a new island model. That model is wrapped
        /// with the current dash points model, stored when not empty, and followed by a step
        /// presenter update, fog refresh and scroll repositioning. The completion popup check is
        /// chained with Then, so it runs whichever way the earlier steps ended.
        /// </summary>
        private async void HandleGate(SagaStepModel step)
        {
            await WaitOpenGate()
                .Then(_ => OpenGate(step.StepId), StopToken)
                .Then(CreateNewCombinedModel, StopToken)
                .ThenIf(CheckAndSaveIslandModel, 
                            UpdateStepPresenters, 
                            false,
                            StopToken)
                .ThenIfTrue(RefreshAndRunFog, false, StopToken)
                .ThenIfTrue(()=>Presenter.SetPositionsForScroll(CombinedModel.IslandModel),false, StopToken)
                .Then(ShowIslandCompletePopupIfNeeded, StopToken);
        }

        private async Task<Unit> WaitOpenGate()
        {
            await _delayWrapper.Delay(DelayForOpenGateMs, StopToken);

            return Unit.Nothing;
        }

        /// <summary>
        /// Returns true once the presenters have finished updating, so callers can chain ThenIfTrue
        /// steps after it.
        /// </summary>
        private async Task<bool> UpdateStepPresenters()
        {
            await Presenter.UpdatePresenters(CombinedModel);

            return true;
        }

        /// <summary>
        /// The prize handler is detached while the machine launches. The step id is stored before
        /// the launch request, and the request is awaited before the collect handlers are
        /// reattached.
        /// </summary>
        private async void HandleMachine(SagaStepModel step)
        {
            Presenter.CollectPrizeClicked -= HandlePrize;

            var launchMachineParams = new LaunchMachineParams
            {
                MachineId = step.StepData.MachineId,
                MachineLaunchSource = MachineLaunchSource.MachinesSaga,
                ContextId = _observableViewContext.ViewContext.Id,
                OriginId = step.StepData.OriginId
            };

            _sagaUserState.StepId = step.StepId;
            await _eventBusService.PublishRequestSafe<UnitSerializable>(
                "BRITEVEX.Machines",
                "LaunchMachine",
                launchMachineParams,
                StopToken);

            TryReSubscribeOnCollect();
        }

        /// <summary>
        /// Removing before adding keeps exactly one handler for each event, whether or not it was
        /// already attached; nothing is done once the controller is no longer alive.
        /// </summary>
        private void TryReSubscribeOnCollect()
        {
            if (IsControllerAlive)
            {
                Presenter.CollectPrizeClicked -= HandlePrize;
                Presenter.CollectPrizeClicked += HandlePrize;

                Presenter.CollectJackpotClicked -= HandleJackpot;
                Presenter.CollectJackpotClicked += HandleJackpot;
            }
        }

        /// <summary>
        /// Skipped in the only-islands flow. Otherwise the fog is refreshed from the active and
        /// saved step lists, and the disappearing animation runs only if the refresh returned true.
        /// </summary>
        private Task<bool> RefreshAndRunFog()
        {
            if (!_sagaSettings.IsOnlyIslandsFlow)
            {
                return Presenter.RefreshFog(
                        _islandCombinedModelsStorage.GetCurrentIslandActiveModel().IslandModel.Steps,
                        _islandCombinedModelsStorage.GetCurrentIslandSavedModel().IslandModel.Steps)
                    .ThenIfTrue(Presenter.RunFogDisappearingAnimation, false, StopToken);
            }
            return Task.FromResult(true);
        }

        /// <summary>
        /// The popup shows when the exit step was Locked or Visible in the saved model and is Open
        /// in the active one. Saved Visible with active Open shows it; saved Open with active Open
        /// does not. The last island gets the world-complete popup and any other island gets the
        /// island-complete popup. The method returns true without waiting for either popup.
        /// </summary>
        private Task<bool> ShowIslandCompletePopupIfNeeded()
        {
            var beforeCollectedStatus = _islandCombinedModelsStorage.GetCurrentIslandSavedModel().IslandModel.GetExitStep().Status;
            
            var beforeCollectedExitStepLocked = 
                beforeCollectedStatus == SagaIslandStepStatus.Locked ||
                beforeCollectedStatus == SagaIslandStepStatus.Visible;

            var currentExitStepStatus = _islandCombinedModelsStorage.GetCurrentIslandActiveModel().IslandModel.GetExitStep().Status;
            var isExitStepOpen = currentExitStepStatus == SagaIslandStepStatus.Open;

            var needShowIslandPopup = beforeCollectedExitStepLocked && isExitStepOpen;
            
            if (needShowIslandPopup)
            {
                RefreshHandler();

                if (_sagaUserState.IslandId == _worldInfoModel.GetLastIsland().IslandId)
                {
                    _controllerRunner
                        .Run<SagaCompletePopupController, SagaPopupResult>(this, null, null, ViewContext, StopToken);
                }
                else
                {
                    _controllerRunner
                        .Run<SagaIslandCompletePopupController, SagaPopupResult>(this, null, null, ViewContext, StopToken)
                        .Then(UpdateWorldModel, StopToken)
                        .Then(OnCompletePopupShown, StopToken);
                }
            }
            return Task.FromResult(true);
        }
        
        /// <summary>
        /// In the only-islands flow it reloads world info so the next island's status reflects the
        /// unlock; the popup result is passed through unchanged.
        /// </summary>
        private async Task<SagaPopupResult> UpdateWorldModel(SagaPopupResult popupResult)
        {
            if (_sagaSettings.IsOnlyIslandsFlow)
            {
                _worldInfoModel = await _sagaService.GetSagaWorldInfo(_sagaUserState.WorldId);
            }
            return popupResult;
        }

        /// <summary>
        /// In the only-islands flow, Success moves to the next neighbour, and any other result
        /// recomputes the neighbours and refreshes the next-island button from the reloaded world
        /// model. In the other flow, Success closes this controller with Success.
        /// </summary>
        private Task OnCompletePopupShown(SagaPopupResult popupResult)
        {
            if (_sagaSettings.IsOnlyIslandsFlow)
            {
                if (popupResult == SagaPopupResult.Success)
                {
                    OpenIsland(_islandNeighbors[SagaNavigationType.NextIsland].IslandId);
                }
                else
                {
                    FindNeighborsIslands();
                    var newNextIslandModel = _worldInfoModel.Islands
                        .FirstOrDefault(i=>i.IslandId == _islandNeighbors[SagaNavigationType.NextIsland].IslandId);
                    Presenter.UpdateNextIslandNavigation(newNextIslandModel);
                }
                return Task.CompletedTask;
            }
            
            if (popupResult == SagaPopupResult.Success) Complete(SagaPopupResult.Success);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Sends the stored world and island ids together with the gate's step id.
        /// </summary>
        private Task<SagaIslandModel> OpenGate(string stepStepId)
        {
            return _sagaService.OpenGate(
                _sagaUserState.WorldId,
                _sagaUserState.IslandId,
                stepStepId,
                StopToken);
        }

        /// <summary>
        /// The gate request returns only an island model, so the current dash points model is
        /// carried over into the new combined model.
        /// </summary>
        private Task<SagaIslandCombinedModel> CreateNewCombinedModel(SagaIslandModel islandModel)
        {
            return Task.FromResult(new SagaIslandCombinedModel(islandModel, CombinedModel.DashPointsModel));
        }

        /// <summary>
        /// Shows the jackpot popup; HandleJpPopupResult starts the collect flow only when the popup
        /// returns Success.
        /// </summary>
        private Task ShowJackpotPopup(SagaStepModel step)
        {
            return _controllerRunner
                .Run<SagaIslandCollectJackpotPopupController, SagaPopupResult>(
                    this, 
                    null, 
                    null,
                    ViewContext, 
                    StopToken)
                .Then(r => HandleJpPopupResult(r, step), StopToken);
        }

        private Task HandleJpPopupResult(SagaPopupResult popupResult, SagaStepModel step)
        {
            if (popupResult == SagaPopupResult.Success)
            {
                return RunJackpotCollectFlow(step);
            }

            return Task.CompletedTask;
        }
        
        /// <summary>
        /// Detaches itself so repeated taps are ignored while a collect runs. Only an Open step is
        /// collected, and the handlers are reattached afterwards whether or not a collect happened.
        /// </summary>
        private async void HandlePrize(SagaStepModel step)
        {
            Presenter.CollectPrizeClicked -= HandlePrize;

            if (step.Status == SagaIslandStepStatus.Open)
            {
                await Observable.FromAsync(() => CollectStep(step))
                .Then(TryGetIslandInfo, StopToken)
                .ThenIf(CheckAndSaveIslandModel,
                    UpdateStepPresenters, 
                    false,
                    StopToken)
                .ThenIfTrue(() => Presenter.SetPositionsForScroll(CombinedModel.IslandModel), 
                    false,
                    StopToken)
                .Then(ShowIslandCompletePopupIfNeeded, StopToken);
            }

            TryReSubscribeOnCollect();
        }

        /// <summary>
        /// Picks the progressive milestone with the largest PointsNeeded. With milestones at 100
        /// and 500 points where 500 is reached, the jackpot is collected at once. If it is not
        /// reached, or the array is empty, the jackpot popup is shown first.
        /// </summary>
        private async void HandleJackpot(SagaStepModel step)
        {
            Presenter.CollectJackpotClicked -= HandleJackpot;

            var maxJp = CombinedModel.DashPointsModel.ProgressiveMilestones.Length == 0
                ? null
                : CombinedModel.DashPointsModel.ProgressiveMilestones.MaxBy(p => p.PointsNeeded);
            
            if (maxJp?.IsReached ?? false)
            {
                await RunJackpotCollectFlow(step);
            }
            else
            {
                await ShowJackpotPopup(step);
            }
            
            TryReSubscribeOnCollect();
        }

        /// <summary>
        /// A successful collect is followed by a forced reload, a save, a step presenter update and
        /// the completion popup check.
        /// </summary>
        private Task RunJackpotCollectFlow(SagaStepModel step)
        {
            return Observable.FromAsync(() => CollectJackpot(step))
                .Then(TryGetIslandInfo, StopToken)
                .ThenIf(CheckAndSaveIslandModel,
                    UpdateStepPresenters, 
                    false,
                    StopToken)
                .Then(ShowIslandCompletePopupIfNeeded, StopToken);
        }

        private Task<bool> CollectStep(SagaStepModel step)
        {
            return _commandFactory
                .Get<SagaCollectRewardCommand>()
                .Execute(this, step);
        }

        private Task<bool> CollectJackpot(SagaStepModel step)
        {
            return _commandFactory
                .Get<CollectJackpotStepCommand>()
                .Execute(step, StopToken);
        }

        /// <summary>
        /// A failed collect yields the Empty model, which CheckAndSaveIslandModel rejects so the
        /// view stays unchanged; a successful one calls the refresh callback and forces a reload.
        /// </summary>
        private Task<SagaIslandCombinedModel> TryGetIslandInfo(bool isCollected)
        {
            if (!isCollected)
            {
                return Task.FromResult(SagaIslandCombinedModel.Empty);
            }
            
            RefreshHandler();
            return GetIslandInfo(true);
        }

        /// <summary>
        /// True when the current island id equals the world's event island id.
        /// </summary>
        private bool IsEventIsland => _sagaUserState.IslandId == _worldInfoModel.EventIsland.IslandId;

        /// <summary>
        /// The result becomes Success only when the incoming result is Nothing in the only-islands
        /// flow; every other input, Success included, becomes Nothing.
        /// </summary>
        protected override Task<SagaPopupResult> Process(SagaPopupResult popupResult)
        {
            popupResult = popupResult == SagaPopupResult.Nothing && _sagaSettings.IsOnlyIslandsFlow
                ? SagaPopupResult.Success
                : SagaPopupResult.Nothing;
            return Task.FromResult(popupResult);
        }

        /// <summary>
        /// Asks for the jackpot panel to be removed. The auto-scroll handler is detached only when
        /// the popup was created, because that needs Presenter.View. Presenter handlers are removed
        /// and the steps cleared before the event-bus subscriptions are disposed and base.OnStop
        /// runs.
        /// </summary>
        protected override void OnStop()
        {
            _eventBusService.PublishSimple("BRITEVEX.Saga", "RemoveSagaJackpotPanel");
            if (IsPopupCreated)
            {
                Presenter.View.AutoScrollFinished -= OnAutoScrollFinished;
            }

            if (Presenter != null)
            {
                UnsubscribeForInfoClick();
                Presenter.Opened -= OnIslandOpened;
                Presenter.StreakRewardIconClicked -= OpenStarStreakInfoPopup;
                Presenter.ClearSteps();
            }
            
            _subscriptions.DisposeAll();
            UnsubscribeFromStepsClicked();
            UnsubscribeFromIslandMapNavigation();
            base.OnStop();
        }
    }
}
