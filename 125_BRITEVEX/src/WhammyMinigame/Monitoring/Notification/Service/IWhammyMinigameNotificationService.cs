using System;
using BRITEVEX.WhammyMinigame.Monitoring.Notification.Model;

namespace BRITEVEX.WhammyMinigame.Monitoring.Notification.Service
{
    /// <summary>
    /// Listen for messages.
    /// </summary>
    public interface IWhammyMinigameNotificationService
    {
        /// <summary>
        /// Subscribe for notifications.
        /// </summary>
        void Subscribe();

        /// <summary>
        /// Unsubscribe from notifications.
        /// </summary>
        void Unsubscribe();

        /// <summary>
        /// Is raised when game received.
        /// </summary>
        event Action<WhammyMinigameReceivedModel> MinigameReceived;
    }
}
