/*
 * Builds and drives the saga step's left side panel. It reads the current island and the step
 * matching the stored step id, requests the panel's remote assets, and fetches milestone progress
 * unless every task reward is finished. It then creates the panel view, one progress item
 * presenter per task reward, the panel presenter and a child boosters controller, subscribes to
 * mission rule events and reports Ready or NotReady. Rule events are matched to tasks by lane id
 * and forwarded to the panel presenter, with animation start, finish and cancel messages published
 * on the internal saga topic. Each initialization step fills fields that later steps read, so the
 * chain's order matters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using EventBus;
using EventBus.Extensions;
using Linq.Extras;
using Monosyne;
using Monosyne.Ext;
using SF.Common;
using SF.Common.Controllers.Infra;
using SF.Common.Utils;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.LeftSideBar;
using BRITEVEX.Missions.API.Models;
using BRITEVEX.Missions.API.Service;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.Saga.Command;
using BRITEVEX.Saga.Controller.Machine.Panel.Boosters;
using BRITEVEX.Saga.Enum;
using BRITEVEX.Saga.Model;
using BRITEVEX.Saga.Service;
using BRITEVEX.Saga.Storage;
using BRITEVEX.Saga.Sync;
using BRITEVEX.Saga.View.Panel;
using BRITEVEX.Saga.View.Presenter;
using XLog;

namespace BRITEVEX.Saga.Controller.Machine.Panel
{
    public class SagaPanelController : LeftPanelFeatureController
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("SagaPanelController");
        private readonly IPresenterFactory _presenterFactory;
        private readonly IRemoteAssetsHandler _remoteAssetsHandler;
        private readonly SagaUserStateStorage _sagaUserStateStorage;
        private readonly IMissionsService _missionsService;
        private readonly IMissionsProgressService _missionsProgressService;
        private readonly ICommandFactory _commandFactory;
        private readonly IControllerFactory _controllerFactory;
        private readonly SagaMachineSpinSync _machineSpinSync;
        private readonly IEventBusPublisher _eventBusPublisher;
        private readonly ISagaIslandCombinedModelsStorage _sagaIslandCombinedModelsStorage;
        /// <summary>
        /// Captured once at construction, so later changes to the stored step id do not change
        /// which step this panel shows.
        /// </summary>
        private readonly string _stepId;
        
        private SagaPanelView _panel;
        private SagaPanelPresenter _panelPresenter;
        /// <summary>
        /// Stays Empty when every task was already finished, because the milestone request is then
        /// skipped.
        /// </summary>
        private MilestoneProgressModel _missionModel = MilestoneProgressModel.Empty;
        private SagaStepModel _sagaStepModel  = SagaStepModel.Empty;
        private string _featureKey;
        
        private readonly List<SagaPanelProgressItemPresenter> _progressPresenters = new List<SagaPanelProgressItemPresenter>();

        /// <summary>
        /// Null until initialization has created the view.
        /// </summary>
        public override ILeftSidePanel Panel => _panel;
        
        public SagaPanelController(
            IUIFactory uiFactory,
            IOverlayFactory overlayFactory,
            IPresenterFactory presenterFactory,
            IRemoteAssetsHandler remoteAssetsHandler,
            SagaUserStateStorage sagaUserStateStorage,
            IMissionsService missionsService,
            IMissionsProgressService missionsProgressService,
            ICommandFactory commandFactory,
            IControllerFactory controllerFactory,
            SagaMachineSpinSync machineSpinSync,
            IEventBusPublisher eventBusPublisher,
            ISagaIslandCombinedModelsStorage sagaIslandCombinedModelsStorage)
            : base(uiFactory, overlayFactory)
        {
            _stepId = sagaUserStateStorage.StepId;
            _presenterFactory = presenterFactory;
            _remoteAssetsHandler = remoteAssetsHandler;
            _sagaUserStateStorage = sagaUserStateStorage;
            _missionsService = missionsService;
            _missionsProgressService = missionsProgressService;
            _commandFactory = commandFactory;
            _controllerFactory = controllerFactory;
            _machineSpinSync = machineSpinSync;
            _eventBusPublisher = eventBusPublisher;
            _sagaIslandCombinedModelsStorage = sagaIslandCombinedModelsStorage;
        }

        protected override async void OnInitialize()
        {
            // Each stage supplies its own fallback value (Unit.Nothing, Empty, null, false) for
            // when its gate fails. Mission info is skipped when all tasks are finished, and
            // MissionDataValid accepts Empty in that case, so a completed step still gets a panel.
            await Observable.FromAsync(GetSagaIslandInfo)
                .ThenIf(
                    SagaModelReady,
                    RequestResource,
                    Unit.Nothing,
                    DisposeToken)
                .ThenIfTrue(
                    ShouldGetMissionInfo,
                    GetMissionsInfo,
                    MilestoneProgressModel.Empty,
                    DisposeToken)
                .ThenIf(
                    MissionDataValid,
                    () => CreatePanel(DisposeToken),
                    null,
                    DisposeToken)
                .ThenIf(
                    IsPanelCreated,
                    () => CreateAndSetupProgressPresenters(DisposeToken),
                    false,
                    DisposeToken)
                .ThenIfTrue(
                    SetupPanelPresenter,
                    false,
                    DisposeToken)
                .ThenIfTrue(
                    LoadBoosters,
                    Unit.Nothing,
                    DisposeToken)
                .Then(SubscribeOnMissionUpdate, DisposeToken)
                .Then(CompleteStarting, DisposeToken);
        }

        protected override void OnStart()
        {
        }

        #region InitializationSetup
        
        private Task<Unit> RequestResource()
        {
            // Only starts the request; CreatePanel later waits on the same "saga_panel" key before
            // it creates the view.
            _remoteAssetsHandler.RequestResources("saga_panel");
            return Task.FromResult(Unit.Nothing);
        }

        private bool ShouldGetMissionInfo()
        {
            return !IsAllTasksCompleted();
        }
        
        private Task<SagaIslandModel> GetSagaIslandInfo()
        {
            return Task.FromResult(_sagaIslandCombinedModelsStorage.GetCurrentIslandActiveModel().IslandModel);
        }
        
        /// <summary>
        /// Sets _sagaStepModel and _featureKey as side effects. It falls back to
        /// SagaStepModel.Empty when no step matches _stepId, and to the feature key "slotoSaga"
        /// when the island has none.
        /// </summary>
        private bool SagaModelReady(SagaIslandModel model)
        {
            _sagaStepModel = model.Steps.FirstOrDefault(s => s.StepId == _stepId) ?? SagaStepModel.Empty;
            _featureKey = model.FeatureKey.IsNullOrEmpty() ? "slotoSaga" : model.FeatureKey;
            return model != SagaIslandModel.Empty && _sagaStepModel != null;
        }

        private bool IsAllTasksCompleted()
        {
            // All returns true for an empty TaskRewards array, so a step with no rewards counts as
            // completed and skips the milestone request.
            return _sagaStepModel.StepData.TaskRewards.All(reward => reward.Status == SagaIslandMissionTaskStatus.Finished);
        }
        
        private Task<MilestoneProgressModel> GetMissionsInfo()
        {
            return _missionsService.GetMilestoneProgressAsync(
                _featureKey,
                _sagaStepModel.StepData.MissionId,
                _sagaStepModel.StepData.MilestoneId,
                CancellationToken.None);
        }
        
        /// <summary>
        /// Maps a null result to Empty. Empty is still accepted when all tasks are finished, so a
        /// finished step builds its panel without milestone data.
        /// </summary>
        private bool MissionDataValid(MilestoneProgressModel missionsModel)
        {
            _missionModel = missionsModel ?? MilestoneProgressModel.Empty;
            return missionsModel != MilestoneProgressModel.Empty || IsAllTasksCompleted();
        }

        /// <summary>
        /// Must run after the progress presenters exist, because they are handed to the boosters
        /// controller as its boostable mission views. The child is registered with AddController,
        /// and the chain waits on its PrepareBoosters.
        /// </summary>
        private Task<Unit> LoadBoosters()
        {
            SagaMissionBoostersControllerParameters parameters = new SagaMissionBoostersControllerParameters(_panel, _progressPresenters.Cast<IBoostableMissionView>().ToArray());
            SagaMissionBoostersController controller = _controllerFactory
                .CreateEx<SagaMissionBoostersController, SagaMissionBoostersControllerParameters>(parameters).Build();

            controller.SetViewContext(ViewContext);
            AddController(controller);
            return controller.PrepareBoosters();
        }

        private Task<SagaPanelView> CreatePanel(CancellationToken stopToken)
        {
            return _remoteAssetsHandler.Wait("saga_panel")
                .ThenIfTrue(() => UIFactory.CreateAndInitializeAsync<SagaPanelView>(stopToken), null, stopToken);
        }

        private bool IsPanelCreated(SagaPanelView panel)
        {
            _panel = panel;
            return _panel != null;
        }
        
        private Task<bool> SetupPanelPresenter()
        {
            // The presenter receives _progressPresenters as built by the previous step, and the
            // same presenters are added to the panel in task reward order.
            _panelPresenter = _presenterFactory.CreateWithParameters<SagaPanelPresenter, ISagaPanelView>(_panel, _progressPresenters);
            _panelPresenter.UpdateAnimationCompleted += OnUpdateAnimationCompleted;
            _panel.AddProgressViews(_progressPresenters.ToArray());
            return Task.FromResult(true);
        }

        private void OnUpdateAnimationCompleted(bool isTaskCompleted)
        {
            if (isTaskCompleted)
            {
                // Only animations that complete a task publish the finished message.
                _eventBusPublisher.PublishSimple("SagaTopicInternal", "UpdatePanelAnimationFinished");
            }
        }
        
        private Task<SagaPanelProgressItemPresenter> CreateProgressItemPresenter(CancellationToken stopToken)
        {
            return _presenterFactory.CreateWithViewAsync<SagaPanelProgressItemPresenter, SagaPanelProgressItemView>(stopToken, true);
        }
        
        /// <summary>
        /// Builds the presenters one at a time in TaskRewards order, so _progressPresenters lines
        /// up with the rewards. On cancellation, or when a presenter has no view container, it
        /// disposes the current view and returns false, which is the value the next gate receives.
        /// </summary>
        private async Task<bool> CreateAndSetupProgressPresenters(CancellationToken stopToken)
        {
            // Clearing keeps a repeated run from appending to presenters left from an earlier run.
            _progressPresenters.Clear();
            SagaTaskRewardModel[] rewards =  _sagaStepModel.StepData.TaskRewards;
            foreach(SagaTaskRewardModel taskReward in rewards)
            {
                SagaPanelProgressItemPresenter presenter = await CreateProgressItemPresenter(stopToken);
                if (stopToken.IsCancellationRequested || presenter?.ViewContainer == null)
                {
                    presenter?.ViewContainer.DisposeIfNotNull();
                    return false;
                }

                // Rewards without matching milestone data, for example when _missionModel is
                // Empty, get TaskInfoModel.Empty and an empty description.
                TaskInfoModel taskInfo = _missionModel.Tasks.FirstOrDefault(t => t.TaskId == taskReward.TaskId) ?? TaskInfoModel.Empty;

                Task<bool> customizeTask = _commandFactory.Get<IDynamicAssetsCustomizationCommand>()
                    .CustomizeAsMedia(
                        _sagaIslandCombinedModelsStorage.GetCurrentIslandActiveModel().IslandModel.AssetId,
                        new[] { "points", "pointsCompleted" },
                        presenter,
                        DynamicAssetsCustomizationStrategy.Optional,
                        stopToken);
                
                Task<string> getKeyTask = taskInfo != TaskInfoModel.Empty
                    ? _commandFactory.Get<SagaGetTaskDescriptionCommand>().Execute(taskInfo, taskInfo.ProgressModel, taskInfo.AssetKey, stopToken)
                    : Task.FromResult(string.Empty);

                // Media customization and the description lookup run in parallel, and both must
                // finish before the presenter receives its data.
                await Task.WhenAll(customizeTask, getKeyTask);

                if (stopToken.IsCancellationRequested)
                {
                    presenter?.ViewContainer.DisposeIfNotNull();
                    return false;
                }
                
                string description = getKeyTask.Result;
                presenter.SetData(taskInfo, taskReward, description);
                // A presenter is added only after its data is set; views dropped during a
                // cancelled build were already disposed above.
                _progressPresenters.Add(presenter);
            }
            
            return !stopToken.IsCancellationRequested;
        }

        /// <summary>
        /// Readiness depends only on whether a panel view was created.
        /// </summary>
        private void CompleteStarting()
        {
            if (_panel != null)
            {
                Ready(_panel);
            }
            else
            {
                NotReady();
            }
        }
        #endregion

        #region HandlingMissionTasksUpdates
        private void SubscribeOnMissionUpdate()
        {
            _missionsProgressService.MissionRuleCompleted += OnRuleUpdated;
            _missionsProgressService.MissionRuleProgressedEvent += OnRuleUpdated;
        }

        /// <summary>
        /// Events without a lane id are ignored, and lane ids that match no loaded task are logged
        /// as errors. The description is fetched only when the task's Spins value is not
        /// insignificant at a tolerance of 0.01.
        /// </summary>
        private async void OnRuleUpdated(RuleProgressModel ruleInfo)
        {
            if (ruleInfo == null || ruleInfo == RuleProgressModel.Empty || ruleInfo.LaneId == string.Empty)
            {
                Log.Info("RuleProgressModel is not valid. Probably not a Saga progress message.");
                return;
            }
            
            // The lookup uses the _missionModel stored during initialization, so with an Empty
            // model every lane is reported as missing.
            TaskInfoModel affectedTask = _missionModel.Tasks.FirstOrDefault(t => t.LaneId == ruleInfo.LaneId);
            if (affectedTask == null)
            {
                Log.Error("Cant find task for LaneId: " + ruleInfo.LaneId);
                return;
            }
                
            double spinLimit = affectedTask.Spins;
            string descriptionKey = string.Empty;
            if (!spinLimit.IsInsignificant(0.01))
            {
                descriptionKey = await _commandFactory.Get<SagaGetTaskDescriptionCommand>()
                    .Execute(affectedTask, ruleInfo, affectedTask.AssetKey, DisposeToken);
                // The await can resume after disposal, and returning here keeps a dead controller
                // from touching the panel.
                if(!IsControllerAlive)
                {
                    return;
                }
            }

            // The start message is published only for completing rules on a visible panel; the
            // finished message comes later through OnUpdateAnimationCompleted.
            if (ruleInfo.IsComplete && _panel.Visible)
            {
                _eventBusPublisher.PublishSimple("SagaTopicInternal", "UpdatePanelAnimationStarted");
            }
            
            await _panelPresenter.OnRuleUpdated(ruleInfo, descriptionKey, spinLimit, DisposeToken);
            
            // A controller disposed during the presenter's update publishes the cancel message to
            // end the sequence begun by the start message.
            if (!IsControllerAlive)
            {
                _eventBusPublisher.PublishSimple("SagaTopicInternal", "UpdatePanelAnimationCanceled");
            }
        }
        #endregion

        protected override void OnStop()
        {
        }

        /// <summary>
        /// Tears down the panel, both rule subscriptions, the presenter event (only if a presenter
        /// was set up), the spin sync and every progress item view container.
        /// </summary>
        protected override void OnDispose()
        {
            _panel.DisposeIfNotNull();
            _missionsProgressService.MissionRuleCompleted -= OnRuleUpdated;
            _missionsProgressService.MissionRuleProgressedEvent -= OnRuleUpdated;
            if (_panelPresenter != null)
            {
                _panelPresenter.UpdateAnimationCompleted -= OnUpdateAnimationCompleted;
            }
            _machineSpinSync.Dispose();
            _progressPresenters.Each(p => p.ViewContainer.DisposeIfNotNull());
        }

        public override void Load()
        {
        }

        public override void Unload()
        {
        }
    }
}
