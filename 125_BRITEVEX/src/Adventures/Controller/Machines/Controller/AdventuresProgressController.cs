/*
 * Runs the left-side adventures progress panel while a machine is played. Initialization builds
 * the panel and a power-up child controller, then subscribes to progress-service events and to the
 * spin-start and slot-activity bus events. The first start customizes the panel, fills one plate
 * per achievement and shows the machine-enter popup before revealing the panel. Progress is always
 * stored per rule, but plates animate only while _canUpdateProgress is set. A spin start clears
 * that flag, and a slot-activity update with no activity applies the deferred progress and step
 * completion and sets it again. Step completion plays the plates to full, shows the
 * machine-complete popup, then publishes AdventureStepCompleted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core.Controllers.Infra.Events;
using Core.Utils;
using EventBus;
using EventBus.Extensions;
using FeaturesSpecific.Common.UI.Settings;
using Monosyne;
using Monosyne.Ext;
using SF.Common.View;
using SF.Common.UI.Settings;
using BRITEVEX.Adventures.API;
using BRITEVEX.Adventures.API.Dto;
using BRITEVEX.Adventures.Controller.Popups;
using BRITEVEX.Adventures.Events;
using BRITEVEX.Adventures.Model.FullInfo;
using BRITEVEX.Adventures.Model.FullInfo.Settings;
using BRITEVEX.Adventures.Model.ShortInfo;
using BRITEVEX.Adventures.Service;
using BRITEVEX.Adventures.View.Machine;
using BRITEVEX.Adventures.View.Popups;
using AutofacExtensions.Controllers;
using BRITEVEX.Adventures.Contracts;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.EventBusExtensions;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.EventBusExtensions.Slots;
using BRITEVEX.LeftSideBar;
using XLog;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;

namespace BRITEVEX.Adventures.Controller.Machines.Controller
{
	public sealed class AdventuresProgressController : LeftPanelFeatureController
	{
		/// <summary>
		/// Flags, so both states can be pending at once. SaveProgress and OnStepCompleted set them,
		/// and HandleSlotActivities clears each state as it applies it.
		/// </summary>
		[Flags]
		private enum MissionAchievementsState
		{
			None = 0,
			Progressed = 1,
			StepCompleted = 2,
		}

		/// <summary>
		/// Sizes _animations, and each plate index addresses that array, so a step must have at
		/// most this many achievements.
		/// </summary>
		private const int MaxAchievementsCount = 3;
		private static readonly Logger Log = LogManager.Default.GetLogger("AdventuresProgressController");

		private readonly IAdventuresService _adventureService;
		private readonly IControllerFactory _controllerFactory;

		private readonly AdventuresProgressService _adventuresProgressService;
		private readonly IEventBusService _eventBusService;
		private readonly AdventuresSettings _settings;
		private readonly ICommandFactory _commandFactory;

		private readonly GenericCommandProxy _commandProxy;
		private readonly IDictionary<long, AchievementProgressInfo> _ruleIdToAchievementProgress = new Dictionary<long, AchievementProgressInfo>(MaxAchievementsCount);
		/// <summary>
		/// Holds one task per plate: the last animation started on it. The slots are seeded with
		/// completed tasks, so awaiting them before any animation has run finishes at once.
		/// </summary>
		private readonly Task[] _animations = new Task[MaxAchievementsCount];

		private bool _isFirstStart;
		/// <summary>
		/// Goes false on a spin start or while a step completion is running. It returns to true
		/// only when a SlotActivitiesUpdated event reports no slot activity.
		/// </summary>
		private bool _canUpdateProgress = true;
		private MissionAchievementsState _currentMissionState;
		private Task _initialization;

		private AdventuresProgressPanel _panel;
		private AdventuresTimeoutController _timeoutController;
		private AdventurePowerUpProgressController _powerUpController;
		private TaskScheduler _taskScheduler;
		private IDisposable[] _subscriptions;

		public event Action<float> OnPanelWidthChanged = a => { };
		
		public AdventuresProgressController(UIFactory uiFactory, IOverlayFactory overlayFactory, IAdventuresService adventureService, IControllerFactory controllerFactory, AdventuresProgressService adventuresProgressService,
			IEventBusService eventBusService, AdventuresSettings settings, ICommandFactory commandFactory, GenericCommandProxy commandProxy) : base(uiFactory, overlayFactory)
		{
			_adventureService = adventureService;
			_controllerFactory = controllerFactory;
			_adventuresProgressService = adventuresProgressService;
			_eventBusService = eventBusService;
			_settings = settings;
			_commandFactory = commandFactory;
			_commandProxy = commandProxy;
		}

		protected override void OnInitialize()
		{
			// The task is kept so that OnStart can await it. Otherwise start could use fields that
			// are still null.
			_initialization = InitializeAsync();
		}
		
		private async Task InitializeAsync()
		{
			_panel = await UIFactory.CreateAndInitializeAsync<AdventuresProgressPanel>(DisposeToken);

			// On failure no subscriptions are made and the later fields stay null, and OnDispose
			// allows for that.
			if (_panel == null || DisposeToken.IsCancellationRequested)
			{
				NotReady();
				return;
			}
			
			_powerUpController = await _controllerFactory.CreateEx<AdventurePowerUpProgressController, IAdventurePowerUpProgressPanel>(_panel, null).WithCanvas(Canvas)
				.WithContext(ViewContext).BuildAsync();
			_powerUpController.PowerUpViewUpdated += UpdatePowerUpOnProgressPanels;
			
			AddController(_powerUpController);

			_adventuresProgressService.ProgressUpdatedEvent += OnProgressUpdated;
			_adventuresProgressService.StepCompletedEvent += OnStepCompleted;

			_subscriptions = new[]
			{
				_eventBusService.SubscribeSimple("BRITEVEX.Machines:MachinesActivity", "SpinStarted", OnSpinStarted),
				_eventBusService.Subscribe<SlotActivityContext>("BRITEVEX.Machines:SlotActivities",
					"SlotActivitiesUpdated", HandleSlotActivitiesEvent)
			};

			for (int i = 0; i < _animations.Length; i++)
			{
				_animations[i] = TaskUtils.CompletedTask;
			}

			_isFirstStart = true;

			Ready(_panel);
		}

		protected override async void OnStart()
		{
			// Each await below can outlast the controller's life, so IsControllerAlive is checked
			// again after every one of them. The scheduler is captured first so that the
			// continuation in HandleSlotActivities runs the popup on the UI context.
			_taskScheduler = TaskScheduler.FromCurrentSynchronizationContext();
			await _initialization;
			// When the lobby cache is the Empty sentinel, this returns MissionFullInfoModel.Empty
			// and the start does nothing.
			var achievementsInfo = GetAchievementsInfo();

			if (IsControllerAlive && !achievementsInfo.IsEmpty())
			{
				_powerUpController.SetPowerUpModel(achievementsInfo.PowerUpInfo);
				
				// The order is customize, fill plates, prepare and show the popup, then reveal the
				// panel. Every early return comes before _isFirstStart is cleared, so the next
				// start repeats the whole sequence.
				if (_isFirstStart)
				{
					Log.Info($"First start of AdventuresProgressController. Mission id={achievementsInfo.Id}, current step id={achievementsInfo.CurrentStep.Id}");
					
					var isCustomized = await CustomizePanel();
					
					if (!IsControllerAlive || !isCustomized)
						return;
					
					FillAchievements(achievementsInfo.CurrentStep.Achievements);
					
					var machineEnterPopup = await UIFactory.CreateAndInitializeAsync<AdventuresMachineEnterPopup>();
					
					if (!IsControllerAlive)
						return;

					var popupPreparationResult = await PrepareMachineEnterPopup(machineEnterPopup, achievementsInfo);
					
					if (!IsControllerAlive || !popupPreparationResult)
						return;
					
					await this.ShowPopup(machineEnterPopup);

					if (IsControllerAlive)
					{
						_panel.StartShowAnimation();
						OnPanelWidthChanged(_panel.GetWidth());
						
						InitializeTimeoutController();
					}

					// This is cleared even when the controller died while the popup was shown.
					_isFirstStart = false;
				}
				else
				{
					// Later starts skip the popup but build the timeout controller again, because
					// OnStop removes it.
					InitializeTimeoutController();
				}
				
				Log.Info(LogCategory.Feature, $"PowerUpInfo: IsActive = {achievementsInfo.PowerUpInfo.IsActive}, DurationSec = {achievementsInfo.PowerUpInfo.DurationSec}");
				
				await _powerUpController.UpdatePowerUpView(achievementsInfo.PowerUpInfo);

				if (!IsControllerAlive)
					return;
				
				var needToShowPowerUpTooltip = IsNeedToShowPowerUpTooltip(achievementsInfo);
				
				if (needToShowPowerUpTooltip)
				{
					_panel.ShowPowerUpTooltip();
				}
			}
		}

		public override ILeftSidePanel Panel => _panel;

		/// <summary>
		/// Returns true only the first time for a mission and step pair, while the power-up is
		/// available and inactive. It saves that the tooltip was shown as it answers, so a second
		/// call for the same pair returns false.
		/// </summary>
		private bool IsNeedToShowPowerUpTooltip(MissionFullInfoModel missionModel)
		{
			PowerUpModel powerUpModel = missionModel.PowerUpInfo;

			if (!powerUpModel.IsAvailable || powerUpModel.IsActive || _settings == null)
				return false;

			long missionId = missionModel.Id;
			long stepId = missionModel.CurrentStep.Id;

			if (!_settings.IsPowerUpTooltipBeenShown(missionId, stepId))
			{
				_settings.SavePowerUpTooltipShown(missionId, stepId);
				
				return true;
			}

			return false;
		}

		private Task<bool> CustomizePanel()
		{
			var achievementsInfo = GetAchievementsInfo();
			var chapterAssetId = AdventuresAssetKeyBuilder.GetChapterAssetKey(achievementsInfo.MissionUid, achievementsInfo.ChapterId);

			return _commandFactory
				.Get<DynamicAssets.API.IDynamicAssetsCustomizationCommand>()
					.CustomizeAsMedia(chapterAssetId, AdventuresDynamicAssetsComposer.LogoOnlyAssetsList,
						_panel, DynamicAssets.API.DynamicAssetsCustomizationStrategy.All, StopToken);
		}

		/// <summary>
		/// Fills the popup with the step's achievements, name and machine id. It then customizes
		/// the popup, passing the mission-specific icon key ahead of the shared icon key and the
		/// machine id as the asset name.
		/// </summary>
		private Task<bool> PrepareMachineEnterPopup(AdventuresMachineEnterPopup popup, MissionFullInfoModel achievementsInfo)
		{
			MachineStepModel step = achievementsInfo.GetMachineStepModelById(achievementsInfo.CurrentStep.Id);
			AchievementModel[] achievements = achievementsInfo.CurrentStep.Achievements;

			var machineId = step.MachineId.ToString();
			
			popup.SetData(achievements, step.Name, machineId);
			popup.SetAdditionalIndicationsVisibility(step);

			var assetKey = AdventuresAssetKeyBuilder.GetCustomMachineIconsAssetKey(achievementsInfo.MissionUid);
				
			return _commandFactory
				.Get<DynamicAssets.API.IDynamicAssetsCustomizationCommand>()
					.CustomizeAsMediaByPriority(assetKey, 
						"ADVENTURES_MACHINE_ICONS",
						new [] { machineId }, popup, DynamicAssets.API.DynamicAssetsCustomizationStrategy.All, StopToken);
		}

		/// <summary>
		/// Load must follow Unload, which deinitializes the panel and unloads its content. Load
		/// therefore re-initializes the panel and customizes it again.
		/// </summary>
		public override void Load()
		{
			if (_panel != null)
			{
				_panel.Initialize();
				CustomizePanel();
			}
		}

		public override void Unload()
		{
			if (_panel != null)
			{
				_panel.Deinitialize();
				_panel.ContentManager.UnloadHierarchy();
			}
		}

		/// <summary>
		/// A non-empty lobby cache gates the read of the map cache.
		/// </summary>
		private MissionFullInfoModel GetAchievementsInfo()
		{
			var cachedInfo = _adventureService.GetAdventureLobbyCachedInfo();
			
			if (cachedInfo == MissionsShortInfoModel.Empty)
			{
				Log.Error("No available missions for adventure game.");
				return MissionFullInfoModel.Empty;
			}

			return _adventureService.GetAdventureMapCachedInfo();
		}

		private async void InitializeTimeoutController()
		{
			var missionsInfo = _adventureService.GetAdventureLobbyCachedInfo();
			
			if (IsControllerAlive)
			{
				var chapterId = AdventuresAssetKeyBuilder.GetChapterAssetKey(missionsInfo.GetActiveMission().MissionUid, missionsInfo.GetActiveMission().ChapterId);
				
				// The timeout controller gets the active mission's finish time and chapter asset
				// key. It is added only if this controller is still alive after the build.
				_timeoutController = await _controllerFactory.CreateEx<AdventuresTimeoutController>(
						new AdventuresTimeoutController.Parameters(missionsInfo.GetActiveMission().FinishTime, chapterId, true), null)
					.WithContext(ViewContext)
					.BuildAsync();

				if (IsControllerAlive)
				{
					AddController(_timeoutController);
				}
			}
		}

		/// <summary>
		/// The update is always saved. When updates are deferred, SaveProgress's Progressed flag
		/// makes the next slot-activity event animate it.
		/// </summary>
		private void OnProgressUpdated(AdventureStepProgressModel adventureProgressModel)
		{
			Log.Info($"Progress update received: {adventureProgressModel.Progress}/{adventureProgressModel.Target}, rule id={adventureProgressModel.RuleId}");

			SaveProgress(adventureProgressModel);

			if (_canUpdateProgress)
			{
				CheckRulesOnCompletion();
				UpdateProgressPanels();
			}
		}

		/// <summary>
		/// The flag ends true only when every stored rule reports its target achieved, and also
		/// when none are stored. In that case the bottom panel is disabled before the completion
		/// animation.
		/// </summary>
		private async void CheckRulesOnCompletion()
		{
			var anyRuleInProgress = true;

			foreach (var achievementModel in _ruleIdToAchievementProgress)
			{
				anyRuleInProgress = anyRuleInProgress && achievementModel.Value.IsTargetAchieved();
			}

			if (anyRuleInProgress)
			{
				await _commandProxy.Execute("BRITEVEX.Machines:MachinesActivity", "SetBottomPanelEnabledState", false);
			}
		}

		/// <summary>
		/// The flag is set first. If updates are allowed, it is consumed at once and completion
		/// runs; otherwise it waits for HandleSlotActivities. In both cases _canUpdateProgress ends
		/// false until a no-activity event.
		/// </summary>
		private async void OnStepCompleted()
		{
			Log.Info("Machine step completed received");
			
			_currentMissionState |= MissionAchievementsState.StepCompleted;

			if (_canUpdateProgress)
			{
				_canUpdateProgress = false;
				_currentMissionState &= ~MissionAchievementsState.StepCompleted;
				await CompleteProgressPanels();
				await ShowStepCompletedPopup();
			}
		}

		private void OnSpinStarted()
		{
			_canUpdateProgress = false;
		}

		private void SaveProgress(AdventureStepProgressModel progressModel)
		{
			// Progress for a rule id that is not on the current plates is logged and dropped, and
			// no flag is raised for it.
			if (_ruleIdToAchievementProgress.TryGetValue(progressModel.RuleId, out AchievementProgressInfo ruleProgress))
			{
				ruleProgress.UpdateProgress(progressModel.Progress);
				_currentMissionState |= MissionAchievementsState.Progressed;
			}
			else
			{
				Log.Info($"No rule progress was found for rule id={progressModel.RuleId}");
			}
		}

		private void UpdateProgressPanels()
		{
			Log.Info("Updating progress panels");
			
			foreach (AchievementProgressInfo achievementProgressInfo in _ruleIdToAchievementProgress.Values)
			{
				// Each call replaces the plate's previous task, so CompleteProgressPanels waits
				// only for the latest animation on each plate.
				_animations[achievementProgressInfo.PlateIndex] = achievementProgressInfo.AnimateProgress();
			}
		}

		/// <summary>
		/// The steps run in order: wait for current animations, disable the bottom panel, animate
		/// every plate to completion, wait, then re-enable the panel. Liveness is checked after
		/// each await, and a dead controller stops the sequence there.
		/// </summary>
		private async Task CompleteProgressPanels()
		{
			if (!IsControllerAlive)
			{
				return;
			}
			await Task.WhenAll(_animations);

			if (!IsControllerAlive)
			{
				return;
			}
			await _commandProxy.Execute("BRITEVEX.Machines:MachinesActivity", "SetBottomPanelEnabledState", false);

			if (!IsControllerAlive)
			{
				return;
			}
			foreach (AchievementProgressInfo achievementProgressInfo in _ruleIdToAchievementProgress.Values)
			{
				_animations[achievementProgressInfo.PlateIndex] = achievementProgressInfo.AnimateToCompletion();
			}
			await Task.WhenAll(_animations);

			if (!IsControllerAlive)
			{
				return;
			}
			await _commandProxy.Execute("BRITEVEX.Machines:MachinesActivity", "SetBottomPanelEnabledState", true);
		}

		private async Task ShowStepCompletedPopup()
		{
			if (IsControllerAlive)
			{
				// The map cache is read only after the plates have completed, to find the finished
				// step and its machine icon key.
				MissionFullInfoModel adventureMapCachedInfo = _adventureService.GetAdventureMapCachedInfo();
				MachineStepModel step = adventureMapCachedInfo.GetMachineStepModelById(adventureMapCachedInfo.CurrentStep.Id);
				string customMachineAssetKey = AdventuresAssetKeyBuilder.GetCustomMachineIconsAssetKey(adventureMapCachedInfo.MissionUid);

				await this.CreateAndAddController<AdventuresMachineCompleteController, Unit>(_controllerFactory, OverlayFactory, c =>
				{
					c.WithInfo(step, customMachineAssetKey);
				}, null, ViewContext);

				if (IsControllerAlive)
				{
					await _commandProxy.Execute("BRITEVEX.Machines:MachinesActivity", "SetBottomPanelEnabledState", true);
					if (IsControllerAlive)
					{
						_eventBusService.PublishSimple("BRITEVEX.Adventures", "AdventureStepCompleted");
					}
				}
			}
		}

		private void FillAchievements(AchievementModel[] achievemnts)
		{
			// Old entries are disposed before the map is cleared. Each new plate index follows the
			// array order, and a repeated rule id keeps only the last entry in the map.
			_ruleIdToAchievementProgress.Values.DisposeAll();
			_ruleIdToAchievementProgress.Clear();
			
			_panel.SetAchievementCount(achievemnts.Length);

			int i = 0;

			foreach (AchievementModel achievementModel in achievemnts)
			{
				AchievementProgressInfo achievementProgressInfo = new AchievementProgressInfo(_panel, i, achievementModel);

				_ruleIdToAchievementProgress[achievementModel.RuleId] = achievementProgressInfo;

				_panel.SetAchievementText(i, achievementModel.Description, _powerUpController.IsPowerUpActive);

				i++;
			}

			UpdateProgressPanels();
		}

		protected override bool HandleEvent(IEvent e)
		{
			var isHandled = false;

			if (e is AdventureTimeoutGoToLobbyEvent)
			{
				_eventBusService.PublishSimple("BRITEVEX.Adventures", "AdventureFinished");

				isHandled = true;
			}

			// Only the timeout-to-lobby event is handled here, by publishing AdventureFinished.
			// Every other event goes to the base class.
			return isHandled ? isHandled : base.HandleEvent(e);
		}

		private async void HandleSlotActivitiesEvent(SlotActivityContext context)
		{
			// HandleSlotActivities returns null when there is nothing to wait for, so the await is
			// skipped then.
			var task = HandleSlotActivities(context);

			if (task != null)
			{
				await task;
			}
		}
		
		/// <summary>
		/// Deferred progress is applied first, on every event. Deferred completion runs, and
		/// updates are allowed again, only when the event reports no slot activity.
		/// </summary>
		private Task HandleSlotActivities(SlotActivityContext context)
		{
			Task animationListener = null;

			if ((_currentMissionState & MissionAchievementsState.Progressed) == MissionAchievementsState.Progressed)
			{
				UpdateProgressPanels();
				_currentMissionState &= ~MissionAchievementsState.Progressed;
			}

			if (context.NoSlotActivity)
			{
				if ((_currentMissionState & MissionAchievementsState.StepCompleted) == MissionAchievementsState.StepCompleted)
				{
					CheckRulesOnCompletion();
					// The continuation runs on the UI scheduler captured in OnStart, and Unwrap
					// makes the returned task also wait for the popup task.
					animationListener = CompleteProgressPanels().ContinueWith(x => ShowStepCompletedPopup(), _taskScheduler).Unwrap();
					_currentMissionState &= ~MissionAchievementsState.StepCompleted;
				}

				_canUpdateProgress = true;
			}

			return animationListener;
		}

		private void UpdatePowerUpOnProgressPanels(bool isOn)
		{
			Log.Info("Updating progress panels");
			
			foreach (AchievementProgressInfo achievementProgressInfo in _ruleIdToAchievementProgress.Values)
			{
				// Pushes the power-up on/off state from the child controller to every current
				// plate.
				achievementProgressInfo.SetPowerUpState(isOn);
			}
		}

		protected override void OnStop()
		{
			if (_timeoutController != null)
			{
				// Only the timeout controller is removed on stop, and the next OnStart builds it
				// again.
				RemoveController(_timeoutController);
			}
		}

		protected override void OnDispose()
		{
			_panel?.Dispose();
			// This is skipped if initialization stopped before the subscriptions were created.
			_subscriptions?.DisposeAll();

			// The plate progress objects are disposed here, and the progress-service handlers are
			// detached next so that they stop reaching this controller.
			_ruleIdToAchievementProgress.Values.DisposeAll();
			
			_adventuresProgressService.ProgressUpdatedEvent -= OnProgressUpdated;
			_adventuresProgressService.StepCompletedEvent -= OnStepCompleted;
			// Disposal after a failed initialization reaches this with a null _powerUpController.
			if (_powerUpController != null)
			{
				_powerUpController.PowerUpViewUpdated -= UpdatePowerUpOnProgressPanels;
			}
		}
	}
}
