/*
 * Runs the casino guard feature while the player is inside a slot, sharing one
 * CasinoGuardChallengeRepository with every child it creates. On start it routes the raid timer,
 * progress messages and jar purchase events into handlers that refresh or update the repository.
 * It also adds or removes a widget controller as widget registration opens and closes. It then
 * awaits CasinoGuardRaidUpdatesController for the rest of its run, and raids fetched when the
 * timer fires run through CasinoGuardRaidCommand under a cancellation source that each new raid
 * replaces.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using SF.Common.Controllers.Infra;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.CasinoGuard.Command.TriggeredFlow;
using BRITEVEX.CasinoGuard.Exception;
using BRITEVEX.CasinoGuard.Model;
using BRITEVEX.CasinoGuard.Model.Builder;
using BRITEVEX.CasinoGuard.Raid.Controller;
using BRITEVEX.CasinoGuard.Raid.Model;
using BRITEVEX.CasinoGuard.Service;
using BRITEVEX.CasinoGuard.Service.Interface;
using BRITEVEX.CasinoGuard.Service.Messaging;
using BRITEVEX.CasinoGuard.Timer.Service;
using BRITEVEX.CasinoGuard.Widget.Command;
using BRITEVEX.CasinoGuard.Widget.Controller;
using XLog;
using EventBus;
using EventBus.Extensions;
using Monosyne.Ext;
using BRITEVEX.CasinoGuard.Dto.MessagePayload;
using BRITEVEX.CasinoGuard.Widget.Presenter;

namespace BRITEVEX.CasinoGuard.Controller
{
    public class CasinoGuardInSlotController : ControllerBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger<CasinoGuardInSlotController>();
        
        private readonly ICasinoGuardWidgetService _widgetService;
        private readonly IControllerFactory _controllerFactory;
        private readonly IContextlessControllerRunner _controllerRunner;
        private readonly ICasinoGuardMessageService _messageService;
        private readonly ICasinoGuardModelBuilder _modelBuilder;
        private readonly IEventBusService _eventBusService;
        private readonly ICommandFactory _commandFactory;
        private readonly ICasinoGuardService _casinoGuardService;
        private readonly ICasinoGuardTimeService _timeService;
        private readonly CasinoGuardChallengeRepository _challengeRepository;

        /// <summary>
        /// Holds the disposables from the message service and the event bus; OnStop disposes and
        /// clears them, while the C# event handlers are removed separately with -=.
        /// </summary>
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();
        
        private CasinoGuardWidgetController _widgetController;
        /// <summary>
        /// Linked to StopToken so stopping the controller cancels any raid command; HandleRaid
        /// replaces it for each new raid.
        /// </summary>
        private CancellationTokenSource _raidCancellationTokenSource;
        /// <summary>
        /// Event time in milliseconds of the newest accepted progress message; it starts at zero,
        /// so the first message with a non-negative timestamp is always accepted.
        /// </summary>
        private double _lastProgressUpdateTimestamp;

        public CasinoGuardInSlotController(
            ICasinoGuardWidgetService widgetService, 
            IControllerFactory controllerFactory, 
            IContextlessControllerRunner controllerRunner,
            ICasinoGuardMessageService messageService,
            ICasinoGuardModelBuilder modelBuilder,
            IEventBusService eventBusService,
            ICommandFactory commandFactory,
            ICasinoGuardService casinoGuardService,
            ICasinoGuardTimeService timeService,
            CasinoGuardChallengeRepository challengeRepository)
        {
            _widgetService = widgetService;
            _controllerFactory = controllerFactory;
            _controllerRunner = controllerRunner;
            _messageService = messageService;
            _modelBuilder = modelBuilder;
            _eventBusService = eventBusService;
            _commandFactory = commandFactory;
            _casinoGuardService = casinoGuardService;
            _timeService = timeService;
            _challengeRepository = challengeRepository;
        }

        protected override void OnInitialize(){  }

        /// <summary>
        /// Declared async void because the base hook returns void; only the two exception types
        /// below are caught here.
        /// </summary>
        protected override async void OnStart()
        {
            try
            {
                await SetupChallenge();
            }
            catch (CasinoGuardInvalidDtoException e)
                {Log.Error(e.Message);}
            catch (OperationCanceledException e)
                {Log.Info("Controller start cancelled, stack trace = " + e.StackTrace);}
        }

        private async Task SetupChallenge()
        {
            // Created before any handler is attached, because TriggerRaid can reach HandleRaid,
            // which cancels and disposes this source.
            _raidCancellationTokenSource = CancellationTokenSource.CreateLinkedTokenSource(StopToken);
            
            _timeService.NextRaidTimeReached += TriggerRaid;
            
            _subscriptions.Add(_messageService.ProgressListener.Subscribe(HandleProgressUpdate));
            _subscriptions.Add(_eventBusService.SubscribeSimple("BRITEVEX.CasinoGuard", "JarBought", OnJarBought));
            
            // Registration may already be open when this controller starts, after its opened event
            // has fired, so the widget is created right away; CreateAndAddWidget returns early if
            // a widget controller exists, so a later opened event does not add a second one.
            if(_widgetService.IsWidgetRegistrationOpened)
                CreateAndAddWidget();
            
            _widgetService.WidgetRegistrationOpened += CreateAndAddWidget;
            _widgetService.WidgetRegistrationClosed += RemoveWidgetController;
            
            // Awaited last so all handlers above are live while the raid updates controller runs;
            // this task ends when that controller finishes or StopToken cancels it.
            await _controllerRunner.RunUnsafe<CasinoGuardRaidUpdatesController, CasinoGuardChallengeRepository, Monosyne.Unit>(this, 
                _challengeRepository, null, null, StopToken);
        }

        /// <summary>
        /// Handler for the raid timer: it asks the service for the raid state and reschedules the
        /// alert timer with the returned next raid time, whether or not a raid happens now.
        /// </summary>
        private async void TriggerRaid()
        {
            try
            {
                var raidModel = await _casinoGuardService.GetTriggerRaidModel(StopToken);

                _timeService.UpdateRaidAlertTimer(raidModel.NextRaidDateUtc);
                
                // A raid of type None only moves the timer; any other type runs the raid command.
                if(raidModel.RaidType != CasinoGuardRaidType.None)
                    await HandleRaid(raidModel);
            }
            catch (CasinoGuardInvalidDtoException e)
                {Log.Error(e.Message);}
            catch (OperationCanceledException e) 
                {Log.Info("Raid trigger cancelled " + e.StackTrace);}
        }

        /// <summary>
        /// Messages are applied in event time order: with a last timestamp of 1000, a message
        /// stamped 999 is dropped, while one stamped 1000 or later is applied. The timestamp is
        /// stored before parsing, so a message that then fails with CasinoGuardInvalidDtoException
        /// still raises the threshold.
        /// </summary>
        private void HandleProgressUpdate(CasinoGuardRuleEnginePayload payload)
        {
            Log.Info("Progress update received");
            
            try
            {
                var timeStamp = payload.eventTsMillis;
                if (timeStamp < _lastProgressUpdateTimestamp)
                {
                    Log.Info($"Received older progress message with {timeStamp} timestamp last " +
                             $"handled timestamp is {_lastProgressUpdateTimestamp}");
                    return;
                }
                
                _lastProgressUpdateTimestamp = timeStamp;
                
                var model = _modelBuilder.ParseProgressMessage(payload);
                _challengeRepository.UpdateProgress(model);
                
                // Published after the repository update, so listeners that read the repository see
                // the new progress.
                _eventBusService.Publish("CasinoGuard.Topic", "CasinoGuard.ProgressUpdated", model);
            }
            catch (CasinoGuardInvalidDtoException e)
                {Log.Error(e.Message);}
        }

        /// <summary>
        /// A jar purchase changes challenge state outside the progress stream, so the full
        /// challenge model is fetched again.
        /// </summary>
        private async void OnJarBought()
        {
            await RefreshStatus();
        }

        private async Task RefreshStatus()
        {
            try
            {
                Log.Info("Refresh challenge status");
                var model = await _casinoGuardService.GetChallengeModel(StopToken);
                _challengeRepository.SetChallengeModel(model);
            }
            catch (CasinoGuardInvalidDtoException e)
                {Log.Error(e.Message);}
            catch (OperationCanceledException e)
                {Log.Info("RefreshStatus cancelled, stack trace = " + e.StackTrace);}
        }

        /// <summary>
        /// Cancelling the previous source stops a raid command that is still running, so only the
        /// latest raid keeps a live token; the new source stays linked to StopToken.
        /// </summary>
        private async Task HandleRaid(CasinoGuardRaidModel message)
        {
            _raidCancellationTokenSource.Cancel();
            _raidCancellationTokenSource.Dispose();
            _raidCancellationTokenSource = CancellationTokenSource.CreateLinkedTokenSource(StopToken);
            
            await _commandFactory.Get<CasinoGuardRaidCommand>().Execute(this, _challengeRepository, 
                message, _raidCancellationTokenSource.Token);
        }

        /// <summary>
        /// Does nothing when no widget controller exists, so repeated close events have no effect.
        /// </summary>
        private void RemoveWidgetController()
        {
            if(_widgetController == null)
                return;
            
            RemoveController(_widgetController);
            _widgetController = null;
        }

        /// <summary>
        /// The widget itself is created only if WidgetCreated is false; otherwise only the
        /// controller is built. On a resource error or a cancellation the method returns before
        /// building, so no widget controller is added.
        /// </summary>
        private async void CreateAndAddWidget()
        {
            if(_widgetController != null)
                return;

            Log.Info("Adding widget");
            
            if (!_widgetService.WidgetCreated)
            {
                try
                {
                    Log.Info("Creating widget");
                    var facade = await _commandFactory.Get<CasinoGuardCreateWidgetCommand>().Execute(StopToken);
                    _widgetService.AddWidget(facade);
                }
                catch (CasinoGuardResourceException e)
                    {Log.Error(e.Message); return;}
                catch (OperationCanceledException)
                    {Log.Info("Widget Creation canceled"); return;}
            }

            _widgetController = _controllerFactory.CreateEx<CasinoGuardWidgetController, CasinoGuardChallengeRepository>(_challengeRepository)
                .Build();
            AddController(_widgetController);
        }

        /// <summary>
        /// Event handlers are removed with -=, then the subscriptions are disposed and the list is
        /// cleared so a later start begins with an empty list.
        /// </summary>
        protected override void OnStop()
        {
            _timeService.NextRaidTimeReached -= TriggerRaid;
            _widgetService.WidgetRegistrationOpened -= CreateAndAddWidget;
            _widgetService.WidgetRegistrationClosed -= RemoveWidgetController;
            
            _subscriptions.DisposeAll();
            _subscriptions.Clear();
        }

        protected override void OnDispose() {  }
    }
}
