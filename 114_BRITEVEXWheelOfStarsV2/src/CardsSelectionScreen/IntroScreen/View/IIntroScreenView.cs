/*
 * Intro screen view that returns a boolean result and can be made active.
 */
using Monosyne.Scene.V3;
using SF.Common.UI;

namespace BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.IntroScreen.View
{
    public interface IIntroScreenView : IContentViewWithResult<bool, AbstractNode>
    {
        void SetActive();
    }
}
