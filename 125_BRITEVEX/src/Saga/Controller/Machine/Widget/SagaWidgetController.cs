/*
 * Builds, registers and updates the Saga widget for one GetWidgetRequest. RegisterWidget first
 * waits for the "saga_widget" remote assets, then creates the view and model. Next it sets up
 * timer, state and either progress or logo presenters depending on the request's widget flow, then
 * registers the view with the request's registrator. Afterwards, clicks publish navigation events.
 * While the controller is started, achieved Saga tasks raise the star count and animate the
 * progress bar once the machine spin ends. Liveness is rechecked after every await because the
 * controller can be stopped or disposed while assets, views or customization are still loading.
 */
using BRITEVEX.Saga.Enum;
using System;
using System.Linq;
using System.Threading.Tasks;
using XLog;
using EventBus;
using EventBus.Extensions;
using SF.Common.Controllers.Infra;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.LeftSideBar;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.Saga.Contracts;
using BRITEVEX.Saga.Model;
using BRITEVEX.Saga.Service;
using BRITEVEX.Saga.Settings;
using BRITEVEX.Saga.Storage;
using BRITEVEX.Saga.Sync;
using BRITEVEX.Saga.View.Widget;
using BRITEVEX.Widgets.API;
using Monosyne.Threading;

namespace BRITEVEX.Saga.Controller.Machine.Widget
{
    public class SagaWidgetController : UIControllerBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(SagaWidgetController));
        
        private readonly IRemoteAssetsHandler _remoteAssetsHandler;
        private readonly IPresenterFactory _presenterFactory;
        private readonly IEventBusService _eventBusService;
        private readonly ISagaService _sagaService;
        private readonly ICommandFactory _commandFactory;
        private readonly SagaUserStateStorage _sagaUserStateStorage;
        private readonly SagaMachineSpinSync _machineSpinSync;
        private readonly ISagaIslandCombinedModelsStorage _sagaIslandCombinedModelsStorage;
        private readonly ISagaSettings _sagaSettings;
        
        private SagaWidgetView _widgetView;
        private SagaWidgetModel _widgetModel;
        
        /// <summary>
        /// Set only by SetProgressData, in the SimpleMachine flow, when the current step is found.
        /// While it stays null, HandleTaskAchieved does nothing.
        /// </summary>
        private SagaStepModel _stepInfo;
        /// <summary>
        /// A running total that starts from the step's stored points and grows with each achieved
        /// task's reward amount. Progress animations read it.
        /// </summary>
        private int _currentStars;
        private SagaWidgetProgressPresenter _progressPresenter;
        private GetWidgetRequest _widgetRequest;

        public SagaWidgetController(
            IUIFactory uiFactory,
            IOverlayFactory overlayFactory,
            IRemoteAssetsHandler remoteAssetsHandler,
            IPresenterFactory presenterFactory,
            IEventBusService eventBusService,
            ISagaService sagaService,
            SagaUserStateStorage sagaUserStateStorage,
            ICommandFactory commandFactory,
            SagaMachineSpinSync machineSpinSync,
            ISagaIslandCombinedModelsStorage sagaIslandCombinedModelsStorage,
            ISagaSettings sagaSettings) : base(uiFactory, overlayFactory)
        {
            _remoteAssetsHandler = remoteAssetsHandler;
            _presenterFactory = presenterFactory;
            _eventBusService = eventBusService;
            _sagaService = sagaService;
            _sagaUserStateStorage = sagaUserStateStorage;
            _commandFactory = commandFactory;
            _machineSpinSync = machineSpinSync;
            _sagaIslandCombinedModelsStorage = sagaIslandCombinedModelsStorage;
            _sagaSettings = sagaSettings;
        }

        protected override void OnInitialize()
        {
        }

        /// <summary>
        /// Subscribing in OnStart and unsubscribing in OnStop means task achievements are counted
        /// only while the controller is started.
        /// </summary>
        protected override void OnStart()
        {
            _sagaService.TaskAchieved += HandleTaskAchieved;
        }

        protected override void OnStop()
        {
            _sagaService.TaskAchieved -= HandleTaskAchieved;
        }

        /// <summary>
        /// The view being non-null is the only condition for unregistering. The click handler is
        /// detached before the view is disposed.
        /// </summary>
        protected override void OnDispose()
        {
            if (_widgetView != null)
            {
                _widgetRequest.WidgetRegistrator.UnregisterWidget(_widgetModel);
                _widgetView.WidgetClicked -= OnWidgetClicked;
                _widgetView.Dispose();
                _widgetView = null;
            }

            _machineSpinSync.Dispose();
        }

        /// <summary>
        /// The request is saved first because OnDispose, SetProgressData and OnWidgetClicked read
        /// it later. A failure at any step logs and returns without registering, and the partly
        /// built state is left for OnDispose to clean up.
        /// </summary>
        public async Task RegisterWidget(GetWidgetRequest request, SagaLobbyInfoModel model)
        {
            Log.Info("Widget Initialization started");
            _widgetRequest = request;
            
            var assetsLoaded = await
                _remoteAssetsHandler.RequestAndWait("saga_widget",
                                                    StopToken);
            if (!assetsLoaded || !IsControllerAlive)
            {
                Log.Error("Can't load asset with tag: saga_widget or Controller is not alive");
                return;
            }
            
            _widgetView = await UIFactory.CreateAndInitializeAsync<SagaWidgetView>(StopToken);
            // A null view ends registration here.
            if(_widgetView == null)
            {
                Log.Error("Can't create widget, possible SagaWidgetView is null");
                return;
            }

            // A view created after the controller died is disposed here and the field cleared, so
            // OnDispose does not unregister a widget that was never registered.
            if (!IsControllerAlive)
            {
                _widgetView.Dispose();
                _widgetView = null;
                Log.Warn("Can't create widget, controller is not alive");
                return;
            }
            
            _widgetModel = new SagaWidgetModel(WidgetClickActionType.CustomAction);
            await CreateAndSetupPresenters(request, model);
            if (!IsControllerAlive)
            {
                return;
            }
            // Click handling and registration happen only after presenters are ready and the
            // controller is still alive.
            _widgetView.WidgetClicked += OnWidgetClicked;
            _widgetRequest.WidgetRegistrator.RegisterWidget<SagaWidgetModel, SagaWidgetView>(_widgetView, _widgetModel);

            if (_widgetRequest.WidgetFlow != WidgetFlow.SimpleMachine)
            {
                _eventBusService.PublishSimple("SagaTopicInternal", 
                                                "WidgetOpenedInSimpleMachine");
            }
        }

        /// <summary>
        /// Timer and state presenters are created for every flow. In the SimpleMachine flow a
        /// progress presenter shows the current step's stars and is customized with the island's
        /// "pointsWidget" media. Any other flow gets a dynamic logo customized with the lobby
        /// asset's "lobbyIconImage" media.
        /// </summary>
        private async Task CreateAndSetupPresenters(GetWidgetRequest request, SagaLobbyInfoModel model)
        {
            _presenterFactory.Create<SagaWidgetTimerPresenter, ISagaWidgetTimerView>(_widgetView)
                .UpdateView(model);
            
            var statePresenter = _presenterFactory.Create<SagaWidgetStatePresenter, ISagaWidgetStateView>(_widgetView);
            statePresenter.SetState(request.WidgetFlow);

            if (request.WidgetFlow == WidgetFlow.SimpleMachine)
            {
                CreateProgressPresenter(_widgetView);
                // When the current island is Empty, the method logs and returns before step lookup
                // and customization. The progress presenter then exists but is never filled.
                var currentIsland = _sagaIslandCombinedModelsStorage.GetCurrentIslandActiveModel().IslandModel;
                if (currentIsland == SagaIslandModel.Empty)
                {
                    Log.Error("Can't get current active island info");
                    return;
                }
                
                // FirstOrDefault yields null when no step matches the user's stored step id.
                // SetProgressData handles that case.
                var stepInfo = currentIsland.Steps.FirstOrDefault(s => s.StepId == _sagaUserStateStorage.StepId);
                SetProgressData(stepInfo);
                await CustomizeView(currentIsland.AssetId, _progressPresenter, "pointsWidget");
            }
            else
            {
                var logoPresenter =
                    _presenterFactory.Create<SagaWidgetDynamicIconPresenter, ISagaWidgetDynamicLogo>(_widgetView);
                logoPresenter.PrepareViewForCustomization();
                await CustomizeView(model.AssetId, logoPresenter, "lobbyIconImage");
            }
        }

        /// <summary>
        /// Asks the dynamic assets customization command to apply the named media from assetId to
        /// the given view item. It uses the Optional strategy and the controller's stop token, so
        /// stopping the controller cancels the request.
        /// </summary>
        private Task CustomizeView(string assetId, 
                                   ICustomizableViewItem item, 
                                   string assetName)
        {
            return _commandFactory.Get<IDynamicAssetsCustomizationCommand>()
                .CustomizeAsMedia(assetId, 
                    new[] {assetName}, 
                    item,
                    DynamicAssetsCustomizationStrategy.Optional,
                    StopToken);
        }

        private void CreateProgressPresenter(ISagaWidgetProgressView view)
        {
            _progressPresenter = _presenterFactory.Create<SagaWidgetProgressPresenter, ISagaWidgetProgressView>(view);
        }

        /// <summary>
        /// A null or Empty step is logged with the machine id and leaves _stepInfo unset. A valid
        /// step seeds the star counter. For example, a step with Points.Amount 3 and Points.Goal 10
        /// shows as 3 of 10.
        /// </summary>
        private void SetProgressData(SagaStepModel stepInfo)
        {
            if (stepInfo == null || stepInfo == SagaStepModel.Empty)
            {
                Log.Error($"Can't get step info for machine: {_widgetRequest.MachineId}");
                return;
            }
            
            _stepInfo = stepInfo;
            _currentStars = stepInfo.StepData.Points.Amount;
            _progressPresenter.UpdateStarsProgress(_currentStars, stepInfo.StepData.Points.Goal);
        }
        
        /// <summary>
        /// In the SimpleMachine flow a click asks the machine's left side panel to open the
        /// SagaMachine tab, the same panel type SagaPanelActivationController serves. Otherwise the
        /// machine is closed and Saga is asked to switch navigation type.
        /// </summary>
        private async void OnWidgetClicked()
        {
            if (_widgetRequest.WidgetFlow == WidgetFlow.SimpleMachine)
            {
                _eventBusService.Publish<LeftPanelType>("BRITEVEX.Machines:LeftSidePanel", 
                                                        "LeftPanelTabClicked",
                                                        LeftPanelType.SagaMachine);
            }
            else
            {
                _eventBusService.PublishSimple("BRITEVEX.Machines",
                                               "CloseMachine");
                await _eventBusService.PublishRequestWithoutResponseSafe(
                    "BRITEVEX.Saga",
                    "ChangeNavigationType",
                    new SagaNavigationParameters { NavigationType = (int)(_sagaSettings.IsOnlyIslandsFlow 
                                                                        ? SagaNavigationType.Islands 
                                                                        : SagaNavigationType.MapAndIsland)});
            }
        }

        /// <summary>
        /// A task id absent from the step's rewards falls back to SagaTaskRewardModel.Empty, and
        /// that model's Amount is added instead. Stars are added before the spin wait. Several
        /// achievements during one spin therefore add up, and each later animation targets the new
        /// total. For example, 3 stars plus a reward of 2 animates toward 5 of the goal.
        /// </summary>
        private async void HandleTaskAchieved(SagaTaskAchievedModel achievedTask)
        {
            if (_stepInfo != null && _stepInfo != SagaStepModel.Empty)
            {
                var achievedTaskData = _stepInfo.StepData.TaskRewards.FirstOrDefault(task => task.TaskId == achievedTask.TaskId)
                                                                                               ?? SagaTaskRewardModel.Empty;
                _currentStars += achievedTaskData.Amount;

                _eventBusService.PublishSimple("SagaTopicInternal", 
                                               "UpdateWidgetAnimationStarted");

                // The animation waits until the machine spin has ended.
                await _machineSpinSync.WaitSpinEnded();
                if (!IsControllerAlive)
                {
                    // Listeners already received UpdateWidgetAnimationStarted, so a dead
                    // controller still publishes a closing event before it returns.
                    _eventBusService.PublishSimple("SagaTopicInternal", 
                                                   "UpdateWidgetAnimationCanceled");
                    return;
                }
            
                // _progressPresenter is non-null here, because _stepInfo is set only after
                // CreateProgressPresenter has run in the same flow. Finished is published only
                // from the animation's completion callback.
                _progressPresenter.UpdateStarsProgressWithAnimation(_currentStars, 
                                                                    _stepInfo.StepData.Points.Goal,
                                                                    () =>
                                                                    {
                                                                        _eventBusService.PublishSimple("SagaTopicInternal", 
                                                                                                       "UpdateWidgetAnimationFinished");
                                                                    });
            }
        }
    }
}
