/*
 * Takes the puzzle cells as a WrappedListModel of PuzzleSetCellViewData.
 */
using SF.Common.UI.ModelView;

namespace BRITEVEX.SlotoCards.Sets.PuzzleSet.View
{
    public interface IPuzzleCardsView
    {
        void SetCards(WrappedListModel<PuzzleSetCellViewData> data);
    }
}
