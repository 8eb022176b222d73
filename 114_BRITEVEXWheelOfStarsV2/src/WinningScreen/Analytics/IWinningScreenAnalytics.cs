/*
 * Declares a single parameterless logging call that returns nothing.
 */
namespace BRITEVEX.WheelOfStarsV2.WinningScreen.Analytics
{
    public interface IWinningScreenAnalytics
    {
        void LogCollectButtonClicked();
    }
}
