/*
 * Cancellable tutorial view with a boolean result that can also be closed directly.
 */
using Monosyne.Scene.V3;
using SF.Common.Navigation;
using SF.Common.UI;

namespace BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.Tutorial.View
{
    public interface ITutorialView : IContentViewWithResult<bool, AbstractNode>, ICancellable
    {
        void CloseView();
    }
}
