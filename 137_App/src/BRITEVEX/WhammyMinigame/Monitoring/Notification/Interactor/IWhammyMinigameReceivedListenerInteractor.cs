using System;
using BRITEVEX.WhammyMinigame.Monitoring.Common.Interactor;

namespace BRITEVEX.WhammyMinigame.Monitoring.Notification.Interactor
{
    /// <summary>
    /// Queues the games that the server's notices push and raises GameTriggered for them.
    /// </summary>
    public interface IWhammyMinigameReceivedListenerInteractor : IDisposable, IWhammyMinigameGamesInteractor
    {
    }
}
