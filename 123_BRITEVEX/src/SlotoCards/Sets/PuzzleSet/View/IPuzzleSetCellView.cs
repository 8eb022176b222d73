/*
 * Data view for PuzzleSetCellViewData that is also a scroll item and an IDisposableOwner; its card
 * view is set separately.
 */
using ContentSystem.Scenes;
using Monosyne.MVC;
using SF.Common.UI.ModelView;

namespace BRITEVEX.SlotoCards.Sets.PuzzleSet.View
{
    public interface IPuzzleSetCellView : IDataView<PuzzleSetCellViewData>, IScrollItem, IDisposableOwner
    {
        void SetCardView(PuzzleSetCardView cardView);
    }
}
