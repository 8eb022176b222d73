/*
 * Restores Whammy games left from earlier sessions. It waits for two event bus events, ArenaReady
 * and PublishRecoverableTypes, and raises RecoveryTriggered once both have arrived and the
 * recoverable types include Whammy. The subscriber then calls CheckForGames, which fetches
 * available game ids and queues them through the base EnqueueGame, raising GameTriggered if
 * storage was empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EventBus;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.Recovery.Api.EventBusParams;
using BRITEVEX.WhammyMinigame.Monitoring.Common.Interactor;
using BRITEVEX.WhammyMinigame.Monitoring.Common.Storage;
using BRITEVEX.WhammyMinigame.Monitoring.Recovery.Service;
using Monosyne;
using Monosyne.Ext;
using EventBus.Extensions;

namespace BRITEVEX.WhammyMinigame.Monitoring.Recovery.Interactor
{
    public class WhammyMinigameRecoveryInteractor : WhammyMinigameGamesInteractor, IWhammyMinigameRecoveryInteractor
    {
        private readonly IWhammyMinigameRecoveryService _service;
        private readonly IEventBusService _eventBusService;

        /// <summary>
        /// Set once by ArenaReady and never cleared, so later recoverable-type events trigger
        /// immediately.
        /// </summary>
        private bool _isArenaReady;
        /// <summary>
        /// Overwritten by each PublishRecoverableTypes event and cleared after triggering, so each
        /// qualifying event triggers at most once.
        /// </summary>
        private bool _hasGameToRecover;

        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();

        public event Action RecoveryTriggered = () => { };

        public WhammyMinigameRecoveryInteractor(
            IWhammyMinigameRecoveryService service,
            IEventBusService eventBusService,
            IWhammyMinigameGamesStorage storage,
            GenericCommandProxy commandProxy
        ) : base(storage, commandProxy)
        {
            _service = service;
            _eventBusService = eventBusService;
            Subscribe();
        }

        private void Subscribe()
        {
            var arenaEvent = EventBusServiceExtensions.SubscribeSimple(_eventBusService, "BRITEVEX.Arena", "ArenaReady", OnArenaReady);
            _subscriptions.Add(arenaEvent);
            var recoveryEvent = _eventBusService.Subscribe<RecoverableTypesParams>("BRITEVEX.Recovery", "PublishRecoverableTypes", OnRecoveryAvailable);
            _subscriptions.Add(recoveryEvent);
        }

        private void OnRecoveryAvailable(RecoverableTypesParams types)
        {
            _hasGameToRecover = types.RecoverableTypes.Contains("Whammy");
            TriggerRecoveryInternal();
        }

        private void TriggerRecoveryInternal()
        {
            // The order of the two events does not matter. Types [Whammy] followed by ArenaReady
            // first sets the flag and does nothing, then fires on ArenaReady. A later types event
            // without Whammy sets the flag to false and fires nothing.
            if (_isArenaReady && _hasGameToRecover)
            {
                _hasGameToRecover = false;
                RecoveryTriggered();
            }
        }

        public async Task<Unit> CheckForGames()
        {
            var available = await _service.GetAvailableGames();

            // An empty or failed fetch queues nothing. Unit.Nothing is returned so the method fits
            // Observable.FromAsync in the controller.
            if (!available.IsEmpty)
            {
                foreach (var gameId in available.GameIds)
                {
                    EnqueueGame(gameId);
                }
            }

            return Unit.Nothing;
        }

        private void OnArenaReady()
        {
            _isArenaReady = true;
            TriggerRecoveryInternal();
        }

        private void Unsubscribe()
        {
            _subscriptions.DisposeAll();
        }

        public void Dispose()
        {
            Unsubscribe();
        }
    }
}
