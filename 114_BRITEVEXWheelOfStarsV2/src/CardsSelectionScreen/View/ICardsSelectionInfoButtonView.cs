/*
 * Info button view with a settable click callback and a switch to hide the button.
 */
using System;

namespace BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.View
{
    internal interface ICardsSelectionInfoButtonView
    {
        Action OnInfoButtonClick { get; set; }
        void SetInfoButtonHidden(bool value);
    }
}
