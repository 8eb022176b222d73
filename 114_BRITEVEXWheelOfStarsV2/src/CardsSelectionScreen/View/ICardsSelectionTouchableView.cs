/*
 * Base contract for views that report a touch.
 */
using System;

namespace BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.View
{
    public interface ICardsSelectionTouchableView
    {
        event Action OnTouch;
    }
}
