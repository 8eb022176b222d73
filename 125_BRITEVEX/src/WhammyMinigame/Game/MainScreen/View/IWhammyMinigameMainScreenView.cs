using System;
using System.Threading.Tasks;
using SF.Common.Navigation;
using SF.Common.UI;
using Monosyne;
using Monosyne.Scene.V3;
using BRITEVEX.WhammyMinigame.Game.MainScreen.View.Utils;

namespace BRITEVEX.WhammyMinigame.Game.MainScreen.View
{
    /// <summary>
    /// Represents main screen view.
    /// </summary>
    public interface IWhammyMinigameMainScreenView : IContentViewWithResult<Unit, AbstractNode>
    {
        #region Events

        /// <summary>
        /// Roll button clicked
        /// </summary>
        event Action PlayClicked;

        /// <summary>
        /// Happens when stop button clicked.
        /// </summary>
        event Action<bool> StopClicked;

        #endregion

        /// <summary>
        /// Sets background.
        /// </summary>
        /// <param name="url">Url.</param>
        Task<Unit> SetBackground(string url);

        /// <summary>
        /// Closes view.
        /// </summary>
        void CloseView();

        /// <summary>
        /// Shows the win animation.
        /// </summary>
        /// <returns>The win animation.</returns>
        /// <param name="winId">Win identifier.</param>
        Task ShowWinAnimation(int winId);

        /// <summary>
        /// Starts progress bar.
        /// </summary>
        void StartProgress();

        /// <summary>
        /// Puts an item view into the given field slot; index is the position and id is the item
        /// identifier.
        /// </summary>
        void SetPlaceholder(int index, int id, WhammyMinigameMainScreenItemView view);
    }
}
