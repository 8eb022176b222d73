using System;
using System.Threading;
using System.Threading.Tasks;
using SF.Common.UI;

namespace BRITEVEX.WhammyMinigame.Monitoring.Common.Interactor
{
    /// <summary>
    /// Handle triggering WhammyMinigame.
    /// </summary>
    public interface IWhammyMinigameGamesInteractor
    {
        /// <summary>
        /// Is raised when game should be triggered.
        /// </summary>
        event Action GameTriggered;

        /// <summary>
        /// Method for displaying game popup
        /// </summary>
        Task ShowGames(IViewContext viewContext, CancellationToken token);
    }
}
