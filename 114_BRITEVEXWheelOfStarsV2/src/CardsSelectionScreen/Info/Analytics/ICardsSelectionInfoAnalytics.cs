/*
 * Logs a click on the cards selection info button.
 */
namespace BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.Info.Analytics
{
    public interface ICardsSelectionInfoAnalytics
    {
        void LogInfoButtonClicked();
    }
}
