/*
 * Cancellable content view with a bool result, whose background is either dynamic or set from a
 * URL.
 */
using Monosyne.Scene.V3;
using SF.Common.Navigation;
using SF.Common.UI;

namespace BRITEVEX.SlotoCardsBingo.Bingo.Board.View
{
    public interface IBingoView : IContentViewWithResult<bool, AbstractNode>, ICancellable
    {
        void SetDynamicBackground();
        void SetBackgronudImage(string url);
    }
}
