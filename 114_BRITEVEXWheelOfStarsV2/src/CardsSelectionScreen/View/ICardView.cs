/*
 * One card on the selection screen. It refreshes its amount, toggles its increase and decrease
 * buttons, enables or disables itself, plays two animations and exposes its data.
 */
using BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.ViewData;

namespace BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.View
{
    public interface ICardView
    {
        void ChangeAmount();
        void SetIncreaseButtonEnabled(bool enabled);
        void SetDecreaseButtonEnabled(bool enabled);
        void SetCardDisabled();
        void PlayPumpingAnimation();
        void PlaySuperstarAnimation();
        void SetCardEnabled();
        ICardViewData CardData { get; }
    }
}
