/*
 * Lives for the length of one challenge and completes with Unit when the auto-hide widget timer
 * expires or a complete challenge event arrives. It builds a CasinoGuardChallengeRepository from
 * the given model and hands it to analytics, the in-slot controller and the raid alert command.
 * After the settings command finishes, it subscribes to slot, completion and raid alert messages.
 * While the player is in a slot it keeps a CasinoGuardInSlotController attached. Raid alert
 * commands run under a cancellation source that each new alert replaces.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Monosyne.Ext;
using SF.Common.Controllers.Infra;
using SF.Common.GameState;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.CasinoGuard;
using BRITEVEX.CasinoGuard.Analytics;
using BRITEVEX.CasinoGuard.Command.TriggeredFlow;
using BRITEVEX.CasinoGuard.Dto.MessagePayload;
using BRITEVEX.CasinoGuard.Exception;
using BRITEVEX.CasinoGuard.Model;
using BRITEVEX.CasinoGuard.Service;
using BRITEVEX.CasinoGuard.Service.Interface;
using BRITEVEX.CasinoGuard.Service.Messaging;
using BRITEVEX.CasinoGuard.Timer.Service;
using BRITEVEX.Contracts.GameState;
using XLog;
using EventBus;
using EventBus.Extensions;
using SF.Common.Time;
using BRITEVEX.CasinoGuard.Command;

namespace BRITEVEX.CasinoGuard.Controller
{
    public class CasinoGuardRunningChallengeController : ControllerWithResultBase<Monosyne.Unit>
    {
        private static readonly Logger Log = LogManager.Default.GetLogger<CasinoGuardRootController>();

        private readonly CasinoGuardChallengeModel _challengeModel;
        private readonly IApplicationStateHolder _applicationState;
        private readonly IControllerFactory _controllerFactory;
        private readonly IEventBusSubscriber _eventBusSubscriber;
        private readonly ICasinoGuardTimeService _timeService;
        private readonly ICasinoGuardMessageService _messageService;
        private readonly ICommandFactory _commandFactory;
        private readonly IDateTimeService _dateTimeService;
        private readonly ICasinoGuardSettings _guardSettings;
        private readonly ICasinoGuardService _casinoGuardService;
        private readonly CasinoGuardAnalytics _analytics;

        /// <summary>
        /// Null while no slot is open; StartSlotController and RemoveSlotController keep at most
        /// one attached.
        /// </summary>
        private ControllerBase _inSlotController;
        private List<IDisposable> _subscriptions;
        /// <summary>
        /// Linked to StopToken and replaced on every raid alert.
        /// </summary>
        private CancellationTokenSource _alertCancellationTokenSource;
        private CasinoGuardChallengeRepository _challengeRepository;
        /// <summary>
        /// Set when a slot is ready and cleared when it is disposed, so a model refresh still in
        /// flight can tell that the slot is gone.
        /// </summary>
        private bool _isInSlot;
        
        public CasinoGuardRunningChallengeController(CasinoGuardChallengeModel challengeModel,
            IApplicationStateHolder applicationState, IControllerFactory controllerFactory, 
            IEventBusSubscriber eventBusSubscriber, ICasinoGuardTimeService timeService, 
            ICasinoGuardMessageService messageService, ICommandFactory commandFactory, 
            IDateTimeService dateTimeService, ICasinoGuardSettings guardSettings,
            ICasinoGuardService casinoGuardService, CasinoGuardAnalytics analytics)
        {
            _challengeModel = challengeModel;
            _applicationState = applicationState;
            _controllerFactory = controllerFactory;
            _eventBusSubscriber = eventBusSubscriber;
            _timeService = timeService;
            _messageService = messageService;
            _commandFactory = commandFactory;
            _dateTimeService = dateTimeService;
            _guardSettings = guardSettings;
            _casinoGuardService = casinoGuardService;
            _analytics = analytics;
        }

        protected override void OnInitialize() { }

        protected override async void OnStart()
        {
            // The repository starts with the model passed to the constructor, until
            // UpdateChallengeAndStartSlotController stores a fresh one.
            _challengeRepository = new CasinoGuardChallengeRepository(_challengeModel);
            _analytics.SetChallengeRepository(_challengeRepository);
            
            // Hooked before the await, so the timer can complete the challenge even while settings
            // are still loading.
            _timeService.AutoHideWidgetTimerExpired += CompleteChallenge;
            
            _subscriptions = new List<IDisposable>();
            
            _alertCancellationTokenSource = 
                CancellationTokenSource.CreateLinkedTokenSource(StopToken);
            
            try
            {
                // The subscriptions below are added only after the settings load; if the load is
                // cancelled, the method logs and returns with none of them added.
                await _commandFactory.Get<CasinoGuardInitializeSettingsCommand>().Execute(StopToken);

                _subscriptions.Add(_eventBusSubscriber.Subscribe<int>("BRITEVEX.Machines:SlotActivities", "SlotReady", 
                    _ => UpdateChallengeAndStartSlotController()));
                
                _subscriptions.Add(_eventBusSubscriber.SubscribeSimple("BRITEVEX.Machines:SlotActivities", "SlotDisposed", 
                    RemoveSlotController));
                
                _subscriptions.Add(_eventBusSubscriber.SubscribeSimple("CasinoGuard.Topic", "CasinoGuard.CompleteChallengeEvent",
                    CompleteChallenge));
                
                _subscriptions.Add(_messageService.RaidAlertListener.Subscribe(HandleRaidAlert));
                
                // If the application state is already FoundationCompleted, the in-slot controller
                // starts at once instead of waiting for a slot ready event.
                if(_applicationState.ApplicationState == ApplicationState.FoundationCompleted)
                    StartSlotController();

                //We know that cheating is immune to alert controller limitations
                //because raid alerts are time dependent. So we will simply start
                //raid alert command to let popup allowance controller
                //wait till minigames are ready to be launched.
                if(_challengeModel.NextRaidUtc - 
                   TimeSpan.FromSeconds(_guardSettings.MinAlertTimeToShowOnLoginSec) > _dateTimeService.UtcNow())
                    HandleRaidAlert(null);
            }
            catch (OperationCanceledException)
                {Log.Info("Casino guard settings loading canceled");}
        }
        
        /// <summary>
        /// Each alert cancels and disposes the previous source, so an earlier alert command still
        /// running gets a cancelled token and only the latest keeps going. OnStart also calls this
        /// once with null when NextRaidUtc minus MinAlertTimeToShowOnLoginSec is still ahead: with
        /// the next raid at 12:10 and a setting of 300 seconds, the alert starts if the current
        /// time is before 12:05.
        /// </summary>
        private async void HandleRaidAlert(CasinoGuardRaidAlertPayload payload)
        {
            _alertCancellationTokenSource.Cancel();
            _alertCancellationTokenSource.Dispose();
            _alertCancellationTokenSource =
                CancellationTokenSource.CreateLinkedTokenSource(StopToken);
            
            try
            {
                await _commandFactory.Get<CasinoGuardShowRaidAlertCommand>()
                    .Execute(this, _challengeRepository, _alertCancellationTokenSource.Token);
            }
            catch (OperationCanceledException)
                {Log.Info("Casino guard raid alert canceled");}
        }

        /// <summary>
        /// Reached from the auto-hide timer and from the completion event; it ends this controller
        /// with Unit.Nothing as its result.
        /// </summary>
        private void CompleteChallenge()
        {
            Complete(Monosyne.Unit.Nothing);
        }

        /// <summary>
        /// Sets _isInSlot before awaiting the fresh model, so a SlotDisposed that arrives during
        /// the request clears it and the slot controller is not started for a slot that has already
        /// closed.
        /// </summary>
        private async void UpdateChallengeAndStartSlotController()
        {
            _isInSlot = true;
            try
            {
                var model = await _casinoGuardService.GetChallengeModel(StopToken);
                // The repository gets the fresh model before the in-slot controller is built, so
                // that controller starts from current data.
                _challengeRepository.SetChallengeModel(model);
                
                if (_isInSlot)
                    StartSlotController();
            }
            catch (CasinoGuardInvalidDtoException e)
                {Log.Error(e.Message);}
            catch (OperationCanceledException)
                {Log.Info("Update of casino guard model on machine enter canceled");}
        }

        /// <summary>
        /// Returns early when a controller exists, so the startup path and slot ready events do not
        /// add two.
        /// </summary>
        private void StartSlotController()
        {
            if (_inSlotController != null)
                return;
            
            _inSlotController = _controllerFactory.CreateEx<CasinoGuardInSlotController, CasinoGuardChallengeRepository>
                (_challengeRepository).Build();
            AddController(_inSlotController);
        }
        
        /// <summary>
        /// Clears _isInSlot even when no controller is attached, which stops a pending refresh from
        /// starting one.
        /// </summary>
        private void RemoveSlotController()
        {
            _isInSlot = false;
            if(_inSlotController == null)
                return;

            RemoveController(_inSlotController);
            _inSlotController = null;
        }

        /// <summary>
        /// Reverses OnStart: analytics drops the repository, the timer handler is removed and the
        /// subscriptions are disposed; the ?. covers a source that was never created.
        /// </summary>
        protected override void OnStop()
        {
            _analytics.RemoveChallengeRepository();
            
            _timeService.AutoHideWidgetTimerExpired -= CompleteChallenge;

            _subscriptions.DisposeAll();

            _alertCancellationTokenSource?.Dispose();
        }

        protected override void OnDispose() { }
    }
}
