/*
 * Asynchronously builds a main screen item view from one minigame item model, taking a
 * cancellation token so a pending creation can be abandoned.
 */
using System.Threading;
using System.Threading.Tasks;
using SF.Common.UI;
using BRITEVEX.WhammyMinigame.Game.Service.Model;

namespace BRITEVEX.WhammyMinigame.Game.MainScreen.View.Utils
{
    /// <summary>
    /// Factories for main screen item view.
    /// </summary>
    public interface IWhammyMinigameMainScreenItemViewFactory
    {
        Task<WhammyMinigameMainScreenItemView> Create(WhammyMinigameItemModel model, CancellationToken token);
    }
}
