/*
 * Records session statistics: counters for show-only-chosen, deselect and choose-for-me actions, a
 * played-with-choose-for-me flag, and a reset.
 */
namespace BRITEVEX.WheelOfStarsV2.Common.Analytics
{
    internal interface IWOSStatisticsCollector
    {
        void Reset();
        void AddShowOnlyChosenSelected();
        void AddShowOnlyChosenDeselected();
        void AddChosenDeselected();
        void AddChooseForMeSelected();
        void SetPlayedWithChooseForMe(bool value);
    }
}
