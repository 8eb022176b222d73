/*
 * Relays challenge messages from the messaging service to the rest of the game. From OnStart until
 * OnStop it listens on three listeners. Start and in-progress payloads are logged and republished
 * on the event bus. A complete payload runs a command and then clears the listener's saved
 * message. OnStop disposes the subscriptions and empties the list, so a later OnStart subscribes
 * afresh instead of stacking a second set of handlers.
 */
using System;
using SF.Common.Controllers.Infra;
using Monosyne.Ext;
using BRITEVEX.CasinoGuard.Command.TriggeredFlow;
using BRITEVEX.CasinoGuard.Dto.MessagePayload;
using BRITEVEX.CasinoGuard.Exception;
using BRITEVEX.CasinoGuard.Service.Messaging;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using System.Collections.Generic;
using EventBus;
using BRITEVEX.CasinoGuard.Service;
using XLog;

namespace BRITEVEX.CasinoGuard.Controller
{
    public class CasinoGuardChallengeTriggerController: ControllerBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("CasinoGuardChallengeTriggerController");

        private readonly ICasinoGuardMessageService _messageService;
        private readonly IEventBusPublisher _eventBusPublisher;
        private readonly ICommandFactory _commandFactory;

        
        /// <summary>
        /// Holds the handles returned by Subscribe in OnStart; disposing them is what detaches the
        /// three handlers.
        /// </summary>
        private readonly List<IDisposable> _subscriptions;

        public CasinoGuardChallengeTriggerController(ICommandFactory commandFactory, 
            ICasinoGuardMessageService messageService, IEventBusPublisher eventBusPublisher)
        {
            _commandFactory = commandFactory;
            _messageService = messageService;
            _eventBusPublisher = eventBusPublisher;
            _subscriptions = new List<IDisposable>();
        }

        protected override void OnInitialize()
        {
            
        }

        protected override void OnStart()
        {
            _subscriptions.Add(_messageService.CompleteListener.Subscribe(HandleChallengeCompleted));
            _subscriptions.Add(_messageService.StartedListener.Subscribe(HandleChallengeStarted));
            _subscriptions.Add(_messageService.InProgressListener.Subscribe(HandleChallengeInProgress));
        }

        protected override void OnStop()
        {
            _subscriptions.DisposeAll();
            // Clearing after disposal keeps already-disposed handles out of the list, so a restart
            // followed by another OnStop disposes only the new ones.
            _subscriptions.Clear();
        }

        protected override void OnDispose()
        {
        }
        private void HandleChallengeStarted(CasinoGuardChallengeStartPayload payload)
        {
            Log.Info("Challenge start received id:" + payload.id);
            _eventBusPublisher.Publish("CasinoGuard.Topic", "CasinoGuard.StartChallengeEvent", payload);
        }
        
        private void HandleChallengeInProgress(CasinoGuardChallengeInProgressPayload payload)
        {
            Log.Info("Challenge in progress received id:" + payload.id);
            _eventBusPublisher.Publish("CasinoGuard.Topic", "CasinoGuard.StartChallengeEvent", payload);
        }
        /// <summary>
        /// This is async void, so nothing awaits it and exceptions must be caught here; only the
        /// three listed exception types are handled, and any other escapes the handler.
        /// </summary>
        private async void HandleChallengeCompleted(CasinoGuardChallengeCompletePayload payload)
        {
            try
            {
                await _commandFactory.Get<CasinoGuardChallengeCompletedCommand>().Execute(this, payload);
                // ClearSaved is reached only when Execute finishes without throwing, so after a
                // handled exception or a cancellation the saved message is left in place.
                _messageService.CompleteListener.ClearSaved();
            }
            catch (CasinoGuardInvalidDtoException e)
            {
                Log.Error(e.Message ?? "");
            }
            catch (CasinoGuardResourceException e)
            {
                Log.Error(e.Message ?? "");
            }
            catch (OperationCanceledException e)
            {
                // Cancellation is logged at Info level rather than Error, with its stack trace.
                Log.Info(FormattableString.Invariant($"Casino guard complete challenge cancelled, stack trace = {e.StackTrace}"));
            }
        }
    }
}
