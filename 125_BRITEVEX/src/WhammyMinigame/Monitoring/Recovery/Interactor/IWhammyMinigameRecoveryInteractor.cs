using System;
using System.Threading.Tasks;
using BRITEVEX.WhammyMinigame.Monitoring.Common.Interactor;

namespace BRITEVEX.WhammyMinigame.Monitoring.Recovery.Interactor
{
    /// <summary>
    /// Checks for games that need to be played (exited without launching game popup).
    /// </summary>
    public interface IWhammyMinigameRecoveryInteractor : IDisposable, IWhammyMinigameGamesInteractor
    {
        /// <summary>
        /// Checks for available games. Triggers games showing.
        /// </summary>
        Task<Monosyne.Unit> CheckForGames();

        /// <summary>
        /// Is raised when any recovered game should be triggered.
        /// </summary>
        event Action RecoveryTriggered;
    }
}
