/*
 * Both callbacks are optional and default to null, so a caller may omit either when creating the
 * binding.
 */
using System;
using Monosyne.MVC;

namespace BRITEVEX.SlotoCards.Sets.PuzzleSet.View
{
    public interface IPuzzleSetCellBindingFactory
    {
        DataViewBinding CreateBinding(
            Action<IPuzzleSetCellView> onItemViewCreated = null,
            Action<IPuzzleSetCellView> onItemViewDestroying = null);
    }
}
