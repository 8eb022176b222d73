/*
 * Top-level casino guard controller that keeps two permanent children, a popup allowance
 * controller and a widget monitor, and reacts to arena, slot and challenge events on the event
 * bus. Arena or slot readiness attaches a single challenge trigger controller, and closing either
 * one removes it. A challenge start event fetches the start model, sets the challenge and raid
 * timers, awaits an intro popup and then runs CasinoGuardRunningChallengeController; an
 * in-progress event skips the popup. The _challengeRunning flag keeps at most one running
 * challenge controller at a time.
 */
using System;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions;
using SF.Common.Controllers.Infra;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.CasinoGuard;
using BRITEVEX.CasinoGuard.ChallengePopup.Controller;
using BRITEVEX.CasinoGuard.ChallengePopup.Model;
using BRITEVEX.CasinoGuard.Exception;
using BRITEVEX.CasinoGuard.Model;
using BRITEVEX.CasinoGuard.Service.Interface;
using BRITEVEX.CasinoGuard.Timer.Service;
using BRITEVEX.Contracts.GameState;
using XLog;
using Monosyne.Ext;
using BRITEVEX.CasinoGuard.Dto.MessagePayload;
using BRITEVEX.CasinoGuard.PopupAllowance.Controller;
using BRITEVEX.CasinoGuard.Service;

namespace BRITEVEX.CasinoGuard.Controller
{
    public class CasinoGuardRootController : ControllerBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger<CasinoGuardRootController>();
        
        private readonly IControllerFactory _controllerFactory;
        private readonly IEventBusService _eventBusService;
        private readonly IContextlessControllerRunner _controllerRunner;
        private readonly ICasinoGuardService _guardService;
        private readonly ICasinoGuardTimeService _timeService;

        /// <summary>
        /// Filled in OnStart and disposed in OnStop.
        /// </summary>
        private IDisposable[] _subscriptions;
        /// <summary>
        /// One trigger controller shared by the arena and slot events; null means none is attached.
        /// </summary>
        private IControllerBase _challengeTriggerController;
        /// <summary>
        /// True from the moment RunChallenge starts the running challenge controller until that run
        /// returns.
        /// </summary>
        private bool _challengeRunning;

        public CasinoGuardRootController(
            IControllerFactory controllerFactory, 
            IEventBusService eventBusService, 
            IContextlessControllerRunner controllerRunner, 
            ICasinoGuardService guardService, 
            ICasinoGuardTimeService timeService)
        {
            _controllerFactory = controllerFactory;
            _eventBusService = eventBusService;
            _controllerRunner = controllerRunner;
            _guardService = guardService;
            _timeService = timeService;
        }

        protected override void OnInitialize(){}

        protected override void OnStart()
        {
            CreateControllers();

            // Both challenge handlers are registered for the same
            // "CasinoGuard.StartChallengeEvent" name and differ only in payload type.
            _subscriptions = new IDisposable[]
            {
                _eventBusService.SubscribeSimple("BRITEVEX.Arena", "ArenaReady", OnArenaReady),
                _eventBusService.SubscribeSimple("BRITEVEX.Arena", "ArenaComplete", OnArenaClosed),
                _eventBusService.Subscribe<int>("BRITEVEX.Machines:SlotActivities", "SlotReady", OnSlotReady),
                _eventBusService.SubscribeSimple("BRITEVEX.Machines:SlotActivities", "SlotDisposed", OnSlotClosed),
                _eventBusService.Subscribe<CasinoGuardChallengeStartPayload>("CasinoGuard.Topic", 
                    "CasinoGuard.StartChallengeEvent", CasinoGuardChallengeStarted),
                _eventBusService.Subscribe<CasinoGuardChallengeInProgressPayload>("CasinoGuard.Topic", 
                    "CasinoGuard.StartChallengeEvent", CasinoGuardChallengeInProgress)
            };
        }

        /// <summary>
        /// Fetches the start model and shows the intro popup with TimeLeftSec as its countdown and
        /// the challenge rewards; only after the popup controller finishes does the challenge run.
        /// </summary>
        private async void CasinoGuardChallengeStarted(CasinoGuardChallengeStartPayload model)
        {
            try
            {
                var startModel = await _guardService.GetStartChallengeModel(model, StopToken);
                // Timers are set before the popup, so they track the challenge while the popup is
                // open.
                UpdateTimerService(startModel.ChallengeModel);
                
                var popupModel = new CasinoGuardChallengePopupModel(startModel.AssetId,
                    CasinoGuardChallengePopupType.Intro, startModel.ChallengeModel.Rewards);

                await _controllerRunner.RunUnsafe<CasinoGuardChallengePopupController, CasinoGuardChallengePopupModel, Monosyne.Unit>(this,
                    popupModel,
                    controller => controller.WithTime(startModel.TimeLeftSec)
                );
                
                Log.Info("Create starting running challenge");
                await RunChallenge(startModel.ChallengeModel);
            }
            catch (CasinoGuardInvalidDtoException e)
                {Log.Error(e.Message);}
            catch (OperationCanceledException) 
                {Log.Info("CasinoGuardRunningChallengeController starting canceled by stopping root controller");}
        }

        /// <summary>
        /// Resumes a challenge already under way: it fetches the current model and runs the
        /// challenge without the intro popup.
        /// </summary>
        private async void CasinoGuardChallengeInProgress(CasinoGuardChallengeInProgressPayload payload)
        {
            try
            {
                Log.Info("Requesting in progress challenge status");
                var model = await _guardService.GetChallengeModel(StopToken);
                // Timers are updated even when RunChallenge then skips because a challenge is
                // already running, so a repeated message still refreshes them.
                UpdateTimerService(model);
                await RunChallenge(model);
            }
            catch (CasinoGuardInvalidDtoException e)
                {Log.Error(e.Message);}
            catch (OperationCanceledException) 
                {Log.Info("CasinoGuardRunningChallengeController in progress canceled by stopping root controller");}
        }

        private void UpdateTimerService(CasinoGuardChallengeModel model)
        {
            _timeService.StartChallengeTimer(model.EndTimeUtc);
            _timeService.UpdateRaidAlertTimer(model.NextRaidUtc);
        }

        /// <summary>
        /// Guards against duplicate start or in-progress messages: while one running challenge
        /// controller is awaited, later calls log and return. The flag is cleared when RunUnsafe
        /// returns.
        /// </summary>
        private async Task RunChallenge(CasinoGuardChallengeModel model)
        {
            if (!_challengeRunning)
            {
                Log.Info("Starting challenge");
                _challengeRunning = true;
                await _controllerRunner.RunUnsafe<CasinoGuardRunningChallengeController, CasinoGuardChallengeModel, Monosyne.Unit>
                    (this, model, null, null, StopToken);
                _challengeRunning = false;
            }
            else
            {
                Log.Info("Skipping message, Challenge already initialized");
            }
        }

        /// <summary>
        /// Removes the trigger controller, then disposes the event bus subscriptions.
        /// </summary>
        protected override void OnStop()
        {
            RemoveChallengeTriggerController();
            
            _subscriptions.DisposeAll();
        }

        protected override void OnDispose() {}

        /// <summary>
        /// These two children live for the whole run of this controller, unlike the trigger
        /// controller.
        /// </summary>
        private void CreateControllers()
        {
            var alertController = _controllerFactory.CreateEx<CasinoGuardPopupAllowanceController>().Build();
            AddController(alertController);
            
            var widgetController = _controllerFactory.CreateEx<CasinoGuardWidgetMonitorController>().Build();
            AddController(widgetController);
        }

        private void OnArenaReady()
        {
            AddChallengeTriggerController();
        }
        
        private void OnArenaClosed()
        {
            RemoveChallengeTriggerController();
        }
        
        private void OnSlotReady(int slotId)
        {
            AddChallengeTriggerController();
        }
        
        private void OnSlotClosed()
        {
            RemoveChallengeTriggerController();
        }
        
        /// <summary>
        /// Arena ready and slot ready both come here; the null check keeps a second ready event
        /// from adding another trigger controller.
        /// </summary>
        private void AddChallengeTriggerController()
        {
            if (_challengeTriggerController == null)
            {
                _challengeTriggerController = _controllerFactory.CreateEx<CasinoGuardChallengeTriggerController>().Build();
                AddController(_challengeTriggerController);
            }
        }

        /// <summary>
        /// Either close event removes the shared trigger controller, even if the other context is
        /// still open.
        /// </summary>
        private void RemoveChallengeTriggerController()
        {
            if (_challengeTriggerController != null)
            {
                RemoveController(_challengeTriggerController);
                _challengeTriggerController = null;
            }
        }
    }
}
