using Monosyne.Scene.V3;
using SF.Common.UI;

namespace BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.InnerCircleScreen.View
{
    /// <summary>
    /// The VIP indication popup that InnerCircleScreenPresenter shows in the view context; it closes with true when
    /// its animation ends.
    /// </summary>
    public interface IInnerCircleScreenView : IContentViewWithResult<bool, AbstractNode>
    {
    }
}
