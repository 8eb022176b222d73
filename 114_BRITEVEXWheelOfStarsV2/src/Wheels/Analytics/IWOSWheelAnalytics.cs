/*
 * Declares a single parameterless logging call that returns nothing.
 */
namespace BRITEVEX.WheelOfStarsV2.Wheels.Analytics
{
    public interface IWOSWheelAnalytics
    {
        void LogClosePopup();
    }
}
