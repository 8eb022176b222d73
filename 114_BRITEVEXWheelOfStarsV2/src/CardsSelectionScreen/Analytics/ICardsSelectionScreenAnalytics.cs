/*
 * Logs cards selection screen analytics: opening, the continue button with a flag, and closing the
 * popup.
 */
namespace BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.Analytics
{
    public interface ICardsSelectionScreenAnalytics
    {
        void LogCardsSelectionScreenOpen();

        void LogCardsSelectionScreenOnContinueButton(bool value);

        void LogOnPopupClose();
    }
}
