/*
 * Title screen view with a boolean result that switches between the enough and not enough looks.
 */
using Monosyne.Scene.V3;
using SF.Common.Navigation;
using SF.Common.UI;

namespace BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.TitleScreen.View
{
    public interface IWOSTitleScreenView : IContentViewWithResult<bool, AbstractNode>
    {
        void SetNotEnoughState();

        void SetEnoughState();
    }
}
