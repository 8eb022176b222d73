/*
 * The three states the show-only-selected button can be set to.
 */
namespace BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.View
{
    public enum ShowOnlySelectedButtonState
    {
        Unselected = 0,
        Selected = 1,
        Disabled = 2,
    }
}
