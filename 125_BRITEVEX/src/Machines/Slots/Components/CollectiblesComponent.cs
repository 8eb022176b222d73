/*
 * Queues a one-time in-game notification for games flagged as special collectible games. On start
 * it listens for the state machine entering Idle or FreeSpinRecovery. It then looks up the current
 * game in the games repository and adds the card notification or the special-ingredient
 * notification to the notifications queue. A flag prevents repeats once a notification has been
 * queued, and stop detaches both handlers.
 */
using Monosyne.Fsm;
using BRITEVEX.Games.API.Games;
using BRITEVEX.InGameNotifications.API.Contracts.Repository;
using BRITEVEX.InGameNotifications.API.Model;

namespace BRITEVEX.Machines.Slots.Components
{
    public class CollectiblesComponent: SlotComponentBase
    {
        private readonly IGamesProvider _gamesProvider;
        private readonly IInGameNotificationsRepositoryProducer _inGameNotificationsRepositoryProducer;
        private bool _isIndicationShown;

        public CollectiblesComponent(IGamesProvider gamesProvider, IInGameNotificationsRepositoryProducer inGameNotificationsRepositoryProducer)
        {
            _gamesProvider = gamesProvider;
            _inGameNotificationsRepositoryProducer = inGameNotificationsRepositoryProducer;
        }
        
        protected override void OnStart()
        {
            base.OnStart();
            StateMachine.Idle.Entered += ShowSpecialMachineIndication;
            StateMachine.FreeSpinRecovery.Entered += ShowSpecialMachineIndication;
        }

        /// <summary>
        /// Entering either state can trigger this, so the flag guards against queuing twice.
        /// </summary>
        private void ShowSpecialMachineIndication()
        {
            if (_isIndicationShown)
                return;
            
            var gameModel = _gamesProvider.GamesRepository.GetById(GameId);
            if (gameModel != null)
            {
                // Ace cards are checked first, so a game carrying both flags queues only the card
                // notification.
                if (gameModel.IsAceSlotoCards)
                {
                    _inGameNotificationsRepositoryProducer.AddToQueue(new InGameNotificationModel { Type = InGameNotificationType.AppLot_Card_1 });
                }
                else if (gameModel.IsBakerySpecialIngredients)
                {
                    _inGameNotificationsRepositoryProducer.AddToQueue(new InGameNotificationModel { Type = InGameNotificationType.Bakery_SpecialIngredient });
                }
                // Stays false when the game is unknown or has neither flag, so the lookup is
                // retried on every later Idle or FreeSpinRecovery entry.
                _isIndicationShown = gameModel.IsAceSlotoCards || gameModel.IsBakerySpecialIngredients;
            }
        }
        
        protected override void OnStop()
        {
            StateMachine.Idle.Entered -= ShowSpecialMachineIndication;
            StateMachine.FreeSpinRecovery.Entered -= ShowSpecialMachineIndication;
            base.OnStop();
        }
    }
}
