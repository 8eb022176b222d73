/*
 * Runs one machine's story session, starting from the preload status and moving through rewards,
 * panel updates and cut scenes for each submitted choice. OnStart starts a child spin-locker
 * controller, subscribes to the mission-fail and cut-scene-status bus topics and to
 * ChoiceUnlocked, then runs StartFlow, which either restores a pending choice or applies the
 * current status. A choice result passes through HandleSubmitChoiceResult, which grants rewards,
 * caches assets and calls UpdateStatus. UpdateStatus may start a cut scene whose result feeds back
 * into HandleSubmitChoiceResult. Any invalid response ends in StopFeature, which shows an error
 * popup and then publishes CloseMachine.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using EventBus;
using EventBus.Events.Data;
using EventBus.Extensions;
using Monosyne.Ext;
using Newtonsoft.Json;
using SF.Common.Controllers.Infra;
using SF.Common.Utils;
using SF.Common.View;
using SF.Common.View.Communication;
using SF.Common.View.Transitions.View;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.EventBusExtensions.Params;
using BRITEVEX.Stories.Command;
using BRITEVEX.Stories.Contracts;
using BRITEVEX.Stories.Model.CutScene;
using BRITEVEX.Stories.Model.Service;
using BRITEVEX.Stories.Service;
using BRITEVEX.Stories.Utils;
using BRITEVEX.TextResources;
using XLog;

namespace BRITEVEX.Stories.Controller
{
    /// <summary>
    /// Drives one machine's story session. Each step takes the aggregator lock before awaiting and
    /// releases it after, so spinning stays blocked while the step runs. Early returns on failure
    /// or after the controller stops release that lock as well.
    /// </summary>
    public class StoriesFlowController : ControllerBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(StoriesFlowController));
        /// <summary>
        /// Uses the same logger name as StoriesSpinLockerController.LoggerTag, so lock and unlock
        /// traces from both controllers share one tag.
        /// </summary>
        private static readonly Logger Log1 = LogManager.Default.GetLogger("StoriesSpinLock");

        /// <summary>
        /// The asset names found for a step decide its kind: panel marks a mission step and
        /// cutScene a cut scene step.
        /// </summary>
        public const string CutSceneAssetName = "cutScene";
        public const string PanelAssetName = "panel";
        public const string CutSceneCharactersAssetName = "cutSceneCharacters";

        private readonly IObservableViewContext _observableViewContext;
        private readonly StoriesService _storiesService;
        private readonly IDynamicAssetsService _dynamicAssetsService;
        private readonly IControllerFactory _controllerFactory;
        private readonly ICommandFactory _commandFactory;
        private readonly IEventBusService _eventBusService;
        private readonly StoriesMessagingService _messagingService;
        private readonly IUIFactory _uiFactory;
        private readonly GenericCommandProxy _commandProxy;
        private readonly StorySlotActivityService _storySlotActivity;
        private readonly StoriesEventAggregator _storiesEventAggregator;
        private readonly Stories.SceneProvider.IStoriesSceneProvider _sceneProvider;
        private readonly int _machineId;
        /// <summary>
        /// Set by the root controller, possibly more than once, and passed to the panel asset
        /// command on every status update.
        /// </summary>
        private string _progressPanelHolderId;
        private IDisposable[] _subscriptions;
        /// <summary>
        /// True only while a cut scene controller's result is being awaited. Its value is the
        /// answer to CutSceneInProgress requests.
        /// </summary>
        private bool _cutSceneInProgress;

        public StoriesFlowController(
            int machineId,
            IObservableViewContext observableViewContext,
            StoriesService storiesService,
            IDynamicAssetsService dynamicAssetsService,
            IControllerFactory controllerFactory,
            ICommandFactory commandFactory,
            IEventBusService eventBusService,
            StoriesMessagingService messagingService,
            StorySlotActivityService.Factory storySlotActivity,
            IUIFactory uiFactory,
            GenericCommandProxy commandProxy,
            StoriesEventAggregator storiesEventAggregator,
            Stories.Registration.StoriesSceneActivator activator
        )
        {
            _machineId = machineId;
            _observableViewContext = observableViewContext;
            _storiesService = storiesService;
            _dynamicAssetsService = dynamicAssetsService;
            _controllerFactory = controllerFactory;
            _commandFactory = commandFactory;
            _eventBusService = eventBusService;
            _messagingService = messagingService;
            _uiFactory = uiFactory;
            _commandProxy = commandProxy;
            _storiesEventAggregator = storiesEventAggregator;
            // The scene provider is chosen once per machine at construction. It is then handed to
            // every cut scene controller and to the coins reward command.
            _sceneProvider = activator.Activator(_machineId);

            // The parameter is a factory. The service it creates is owned here, disposed in
            // OnDispose, and shared with the spin locker and every cut scene controller.
            _storySlotActivity = storySlotActivity();
        }

        public void SetPanelHolderId(string holderId)
        {
            _progressPanelHolderId = holderId;
        }

        protected override void OnInitialize()
        { }

        protected override async void OnStart()
        {
            // The spin locker is started before any flow step, so its handlers are already
            // attached to the aggregator when StartFlow raises its first Lock.
            var spinLocker = _controllerFactory
                .CreateEx<StoriesSpinLockerController, IStoriesSlotActivitiesSpinLockAllowable>(_storySlotActivity)
                .WithContext(_observableViewContext.ViewContext)
                .Build();

            AddController(spinLocker);

            spinLocker.Start();

            _subscriptions = new IDisposable[]
            {
                _eventBusService.SubscribeSimple("BRITEVEX.StoriesMissions", "MissionPanelFail", StopFeature),
                _eventBusService.SubscribeRequest<UnitSerializable, CutSceneStatus>("BRITEVEX.StoriesSlot", "CutSceneInProgress", IsCutSceneInProgress)
            };

            _messagingService.ChoiceUnlocked += HandleChoiceUnlocked;

            // OnStart is async void, so StartFlow runs here only up to its first incomplete await,
            // and the rest continues after OnStart has returned.
            await StartFlow();
        }

        protected override void OnStop()
        {
            // Unsubscribing first keeps a late MissionPanelFail or ChoiceUnlocked from starting
            // new work while the controller stops.
            _subscriptions.DisposeAll();

            _messagingService.ChoiceUnlocked -= HandleChoiceUnlocked;

            StopFeature();
        }

        protected override void OnDispose()
        {
            _storySlotActivity.Dispose();
        }

        private async void HandleChoiceUnlocked(ChoiceUnlockedModel choiceUnlocked)
        {
            // ChoiceUnlocked is raised for any machine. GroupId is compared with this machine's id
            // as a string, so machine 42 handles only GroupId "42".
            if (choiceUnlocked.GroupId != _machineId.ToString())
            {
                Log.Info($"Choice unlocked not handled, wrong machine. Unlocked in: {choiceUnlocked.GroupId} currently in: {_machineId}");
                return;
            }

            Log1.Debug("HandleChoiceUnlocked -> Lock");
            // This lock spans the whole submit, on top of the one HandleSubmitChoiceResult takes
            // itself, and each Lock has its own matching Unlock.
            _storiesEventAggregator.Lock();
            await SubmitChoiceAndProceed(choiceUnlocked.StepId, choiceUnlocked.ChoiceId);
            Log1.Debug("HandleChoiceUnlocked -> Unlock");
            _storiesEventAggregator.Unlock();
        }

        private async Task StartFlow()
        {
            Log1.Debug("StartFlow -> Lock");
            _storiesEventAggregator.Lock();
            // Releases the lock before returning, since the matching Unlock further down is never
            // reached on this path.
            if (!_observableViewContext.CanViewContextShow)
            {
                Log.Error("ViewContext is null");
                _storiesEventAggregator.Unlock();
                return;
            }

            var storyStatus = await _storiesService.GetPreloadStatus();

            if (!IsControllerAlive)
            {
                Log.Info("Failed to handle get cut scene status. Controller Stopped");
                _storiesEventAggregator.Unlock();
                return;
            }

            if (storyStatus == null)
            {
                Log.Info("Failed to handle get cut scene status. Invalid response");
                StopFeature();
                _storiesEventAggregator.Unlock();
                return;
            }

            // Rewards still active in the preload status are granted before the step itself is
            // resumed.
            await HandleChoiceRewards(storyStatus.ActiveRewards);
            if (!IsControllerAlive)
            {
                Log.Info("Flow canceled after restoring mfe rewards");
                _storiesEventAggregator.Unlock();
                return;
            }

            // A restorable choice is resubmitted using the step's first choice. Otherwise the
            // status is applied with isStartFlow true, the only case where a mission can be marked
            // postponed.
            if (storyStatus.HasChoiceRestoring())
            {
                await SubmitChoiceAndProceed(storyStatus.GetStepId(), storyStatus.Step.Choices[0].Id);
            }
            else
            {
                await UpdateStatus(storyStatus, true);
            }
            Log1.Debug("StartFlow -> Unlock");
            _storiesEventAggregator.Unlock();
        }

        private async Task SubmitChoiceAndProceed(string stepId, string choiceId)
        {
            // A null result is not checked here; HandleSubmitChoiceResult logs it and stops the
            // feature.
            var choiceResult = await SubmitChoice(stepId, choiceId);

            if (!IsControllerAlive)
                return;

            await HandleSubmitChoiceResult(choiceResult);
        }

        private Task<StoryChoiceResultModel> SubmitChoice(string stepId, string choiceId)
        {
            return _storiesService.SetChoice(_machineId, stepId, choiceId);
        }

        /// <summary>
        /// Every exit path pairs the Lock below with exactly one Unlock. The order is rewards, then
        /// caching the new status's assets, then UpdateStatus. The lock is briefly released inside
        /// HandleChoiceRewards when rewards exist.
        /// </summary>
        private async Task HandleSubmitChoiceResult(StoryChoiceResultModel choiceResult)
        {
            Log1.Debug("HandleSubmitChoiceResult -> Lock");
            _storiesEventAggregator.Lock();
            if (choiceResult == null)
            {
                Log.Error("Failed to handle submit choice result. invalid response");
                StopFeature();
                _storiesEventAggregator.Unlock();
                return;
            }

            await HandleChoiceRewards(choiceResult.Rewards);
            if (!IsControllerAlive)
            {
                Log.Info("Flow canceled after mfe rewards");
                _storiesEventAggregator.Unlock();
                return;
            }

            await LoadDynamicAssets(choiceResult.StoryStatus);
            if (!IsControllerAlive)
            {
                Log.Info("Story start flow cancelled after dynamic asset update");
                StopFeature();
                _storiesEventAggregator.Unlock();
                return;
            }

            await UpdateStatus(choiceResult.StoryStatus, false);
            Log1.Debug("HandleSubmitChoiceResult -> Unlock");
            _storiesEventAggregator.Unlock();
        }

        /// <summary>
        /// Resolves the step's asset id to asset names. One name always passes the check. With any
        /// other count the feature stops unless both panel and cutScene are present, so [panel]
        /// passes, [panel, cutScene] passes and [] stops. This method never touches the lock, so
        /// its callers hold and release it.
        /// </summary>
        private async Task UpdateStatus(StoryStatusModel storyStatus, bool isStartFlow)
        {
            var assetId = storyStatus.Step.AssetId;
            var assetsName = _dynamicAssetsService.GetAssetNames(new[] { assetId });
            if (assetsName.Length != 1)
                if (!assetsName.Contains(PanelAssetName) || !assetsName.Contains(CutSceneAssetName))
                {
                    Log.Info("Invalid asset names " + string.Join(",", assetsName) + " in asset with id = " + assetId + " must contain panel or cutScene");
                    StopFeature();
                    return;
                }

            var isMissionStep = assetsName.Contains(PanelAssetName);
            // A mission counts as postponed only on the start flow, when a mission is active but
            // the current step has no panel asset.
            var isMissionPostponed = isStartFlow && storyStatus.IsMissionActive() && !isMissionStep;
            UpdatePanelAssetsData(storyStatus, isMissionStep, isMissionPostponed);
            if (assetsName.Contains(CutSceneAssetName))
            {
                // The cut scene runs only if this command reports the step as accessible. A false
                // result stops the feature.
                var couldAccessCutSceneStep = await _commandFactory.Get<StoriesUpdatePurchasableChoiceCommand>().Execute(storyStatus, StopToken);
                if (!IsControllerAlive)
                {
                    Log.Info("Story start flow cancelled get PaymentPageTemplate request");
                    return;
                }

                if (!couldAccessCutSceneStep)
                {
                    StopFeature();
                    return;
                }

                await StartCutScene(storyStatus);
            }
        }

        private void UpdatePanelAssetsData(StoryStatusModel storyStatus, bool isMissionStep, bool isMissionPostponed)
        {
            // Non-mission steps pass empty asset ids, but the panel command still receives the
            // status, the holder id and the postponed flag.
            var panelAssetId = isMissionStep ? storyStatus.Step.AssetId : string.Empty;
            var panelCharactersAssetId = isMissionStep ? storyStatus.Step.CharactersAssetId : string.Empty;

            _commandFactory.Get<StoriesUpdatePanelAssetDataCommand>().Execute(storyStatus, _progressPanelHolderId, panelAssetId, panelCharactersAssetId, isMissionPostponed);
        }

        private Task LoadDynamicAssets(StoryStatusModel storyStatus)
        {
            // A step with two choices yields five ids: the two choice assets, then the step asset,
            // the characters asset and the watermark asset. The same id may appear more than once.
            var assetsId = storyStatus.Step.Choices.Select(c => c.AssetId).Concat(new[] { storyStatus.Step.AssetId, storyStatus.Step.CharactersAssetId, storyStatus.GetWatermarkAsset() }).ToArray();

            return _dynamicAssetsService.UpdateAssetsCache(assetsId);
        }

        /// <summary>
        /// Builds a cut scene controller from the model, the slot activity service and the scene
        /// provider, then awaits its Result. That choice result is passed to
        /// HandleSubmitChoiceResult, so one flow can chain several cut scenes.
        /// </summary>
        private async Task StartCutScene(StoryStatusModel storyStatus)
        {
            var cutSceneModel = await GetCutSceneModel(storyStatus);

            if (!IsControllerAlive)
            { 
                return;
            }

            if (cutSceneModel == null)
            {
                StopFeature();
                Log.Error("Failed to handle cut scene asset. Invalid cutScene");
                return;
            }

            if (!_observableViewContext.CanViewContextShow)
            {
                Log.Error("Failed to create cut scene controller ViewContext not available");
                return;
            }

            // The flag brackets only the await on the cut scene result. It is reset before the
            // liveness check, so it is cleared even if the controller stopped meanwhile.
            _cutSceneInProgress = true;

            var cutSceneController = _controllerFactory
                .CreateEx<StoriesCutSceneController, StoriesCutSceneControllerParams>(new StoriesCutSceneControllerParams(cutSceneModel, _storySlotActivity, _sceneProvider))
                .WithContext(_observableViewContext.ViewContext)
                .Build();

            AddController(cutSceneController);
            var choiceResult = await cutSceneController.Result;

            _cutSceneInProgress = false;

            if (!IsControllerAlive)
            {
                return;
            }

            RemoveController(cutSceneController);

            if (choiceResult == null)
            {
                Log.Error("Submit choice failed");
                StopFeature();
                return;
            }

            await HandleSubmitChoiceResult(choiceResult);
        }

        private Task<CutSceneStatus> IsCutSceneInProgress(UnitSerializable unitSerializable, System.Threading.CancellationTokenSource tokenSource)
        {
            // Answers the bus request synchronously with the current flag. Neither the payload nor
            // the token source is used.
            return Task.FromResult(new CutSceneStatus
            {
                InProgress = _cutSceneInProgress
            });
        }

        private Task<StoryCutSceneModel> GetCutSceneModel(StoryStatusModel storyStatus)
        {
            return _commandFactory.Get<StoriesGetCutSceneModelCommand>().Execute(storyStatus, _machineId, StopToken);
        }

        /// <summary>
        /// When rewards exist, the lock is released while the coins and MFE reward commands run,
        /// which lifts the bottom-panel lock and overlay in the spin locker, and is taken again
        /// afterwards. With an empty array the lock stays held throughout, and a null array throws
        /// on Length.
        /// </summary>
        private async Task HandleChoiceRewards(StoryRewardModel[] choiceResultRewards)
        {
            if (choiceResultRewards.Length != 0)
            {
                Log1.Debug("HandleChoiceRewards -> Unlock");
                _storiesEventAggregator.Unlock();
            }
            await _commandFactory.Get<StoriesHandleCoinsRewardCommand>().Execute(choiceResultRewards, _sceneProvider, _observableViewContext.ViewContext, StopToken);
            
            await _commandFactory.Get<StoriesHandleMfeRewardsCommand>().Execute(choiceResultRewards, StopToken);
            if (choiceResultRewards.Length != 0)
            {
                Log1.Debug("HandleChoiceRewards -> Lock");
                _storiesEventAggregator.Lock();
            }
        }

        /// <summary>
        /// Runs as async void, so callers go on without waiting. It shows the contact-support popup
        /// with the generic oops text, then publishes CloseMachine. After each await a liveness
        /// check ensures a stopped controller neither shows the popup nor closes the machine.
        /// </summary>
        private async void StopFeature()
        {
            // Stopping (OnStop) shows nothing and does not close the machine.
            if (State != ControllerState.Started)
                return;

            var genericError = await _uiFactory.CreateAndInitializeAsync<GenericErrorPopup>(CancellationToken.None);
            if (!IsControllerAlive || genericError == null)
            {
                genericError?.Dispose();
                return;
            }

            // The error popup stays alive for the whole ContactSupport command and is disposed
            // when that command completes.
            using (genericError)
            {
                await _commandProxy.Execute("ServicePopups", "ContactSupport", new ContactSupportBusCommandParams(
                    _observableViewContext.ViewContext.CreateChild(StopToken),
                    new PopupTextDescriptor(AppResources.Popups_title_OopsWithDots, AppResources.SomethingWentWrong, AppResources.Popups_btnName_Ok)
                ));
            }

            if (!IsControllerAlive)
                return;

            _eventBusService.PublishSimple("BRITEVEX.Machines", "CloseMachine");
        }
    }
}
