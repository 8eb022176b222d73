/*
 * Lets a view enable or disable its show-only-selected button.
 */
namespace BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.View
{
    public interface IShowOnlyChosenAvailability
    {
        void SetShowOnlySelectedButtonEnabled(bool enabled);
    }
}
