/*
 * Wraps the messaging service subscription for Whammy created messages and re-raises each received
 * model through MinigameReceived. Subscribe does nothing while a subscription exists. Unsubscribe
 * disposes the subscription and clears the field, so a later Subscribe registers again.
 */
using System;
using Messaging;
using Monosyne.Ext;
using BRITEVEX.Viper.Extensions.Messaging;
using BRITEVEX.WhammyMinigame.Monitoring.Notification.Model;

namespace BRITEVEX.WhammyMinigame.Monitoring.Notification.Service
{
    public class WhammyMinigameNotificationService :
        IWhammyMinigameNotificationService
    {
        /// <summary>
        /// The event starts with an empty handler, so raising it with no subscribers does not
        /// throw.
        /// </summary>
        public event Action<WhammyMinigameReceivedModel> MinigameReceived = a => { };

        private const string WhammyMinigameMessageType = "external-games.Whammy.created";

        private readonly IMessagingService _messagingService;
        private IDisposable _subscription;

        public WhammyMinigameNotificationService(IMessagingService messagingService)
        {
            _messagingService = messagingService;
        }

        public void Subscribe()
        {
            if (_subscription == null)
            {
                _subscription = _messagingService.Subscribe<WhammyMinigameReceivedModel>(
                    OnWhammyMinigameReceived,
                    WhammyMinigameMessageType
                );
            }
        }

        public void Unsubscribe()
        {
            _subscription.DisposeIfNotNull();
            _subscription = null;
        }

        private bool OnWhammyMinigameReceived(WhammyMinigameReceivedModel model)
        {
            MinigameReceived(model);

            // Returns true to the messaging service for every message and passes the model on
            // without checks.
            return true;
        }
    }
}
