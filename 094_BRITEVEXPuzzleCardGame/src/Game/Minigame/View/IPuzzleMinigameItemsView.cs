/*
 * Contract for the view that lays out the minigame's grid of cells. Items arrive as a wrapped list
 * of cell view data together with a skin. Single cell views can be fetched by integer id or
 * enumerated through Cells.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Monosyne;
using SF.Common.UI.ModelView;
using BRITEVEX.PuzzleCardGame.Game.Common.View;

namespace BRITEVEX.PuzzleCardGame.Game.Minigame.View
{
    public interface IPuzzleMinigameItemsView
    {
        IEnumerable<IPuzzleMinigameCellView> Cells { get; }
        void SetItems(WrappedListModel<PuzzleMinigameCellViewData> data, IPuzzleGameSkin gameSkin);
        Task SlideToCoinsState();
        void SetFreePicksCount(string countStr);
        void SetFreePicksLabel(string countStr);
        Vector2D GetTableCenter();
        IPuzzleMinigameCellView GetItemView(int itemId);
        /// <summary>
        /// Returns a Task so callers can await the shuffle animation before moving on.
        /// </summary>
        Task PlayShuffleItemsAnimation(IPuzzleGameSkin gameSkin);
    }
}
