/*
 * Listens for minigame-received notifications and queues the game id of each one whose type is
 * Whammy, which can in turn raise GameTriggered from the base class. Subscription starts in the
 * constructor, so resolving the interactor is enough to begin listening, and Dispose undoes it.
 */
using System;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.WhammyMinigame.Monitoring.Common.Interactor;
using BRITEVEX.WhammyMinigame.Monitoring.Common.Storage;
using BRITEVEX.WhammyMinigame.Monitoring.Notification.Model;
using BRITEVEX.WhammyMinigame.Monitoring.Notification.Service;

namespace BRITEVEX.WhammyMinigame.Monitoring.Notification.Interactor
{
    public class WhammyMinigameReceivedListenerInteractor : WhammyMinigameGamesInteractor, IWhammyMinigameReceivedListenerInteractor
    {
        private readonly IWhammyMinigameNotificationService _notificationService;
        
        public WhammyMinigameReceivedListenerInteractor(
            IWhammyMinigameNotificationService notificationService,
            IWhammyMinigameGamesStorage storage,
            GenericCommandProxy commandProxy
        ) : base(storage, commandProxy)
        {
            _notificationService = notificationService;
            Subscribe();
        }

        private void Subscribe()
        {
            _notificationService.MinigameReceived += OnMinigameReceived;
            // The handler is attached before the service subscribes, so a message delivered right
            // after subscribing still reaches OnMinigameReceived.
            _notificationService.Subscribe();
        }

        private void OnMinigameReceived(WhammyMinigameReceivedModel model)
        {
            // The comparison is exact and case-sensitive, and other game types are ignored.
            if (model.gameType == "Whammy")
            {
                EnqueueGame(model.gameUid);
            }
        }
        
        public void Dispose()
        {
            if (_notificationService != null)
            {
                _notificationService.Unsubscribe();
                _notificationService.MinigameReceived -= OnMinigameReceived;
            }
        }
    }
}
