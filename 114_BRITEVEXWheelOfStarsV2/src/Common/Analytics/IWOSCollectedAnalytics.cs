/*
 * Sends the button clicks event and reports the choose-for-me option as an integer.
 */
namespace BRITEVEX.WheelOfStarsV2.Common.Analytics
{
    internal interface IWOSCollectedAnalytics
    {
        void SendButtonsClicksEvent();
        
        int GetChooseForMeOption();
    }
}
