/*
 * One mutable store of click counters and a choose-for-me flag, written through
 * IWOSStatisticsCollector and read through IWOSStatisticsProvider. Each Add method increments one
 * counter by one, and SetPlayedWithChooseForMe overwrites the flag. Reset sets all four counters
 * to zero and the flag to false.
 */
namespace BRITEVEX.WheelOfStarsV2.Common.Analytics
{
    internal class WOSStatistics : IWOSStatisticsCollector, IWOSStatisticsProvider
    {
        /// <summary>
        /// The setters are private, so only the methods below can change these values.
        /// </summary>
        public int ShowOnlyChosenSelectedCount { get; private set; }
        public int ShowOnlyChosenDeselectedCount { get; private set; }
        public int DeselectChosenCount { get; private set; }
        public bool IsPlayedWithChooseForMe { get; private set; }
        public int ChooseForMeSelectedCount { get; private set; }

        public void AddShowOnlyChosenDeselected()
        {
            ShowOnlyChosenDeselectedCount++;
        }

        public void AddShowOnlyChosenSelected()
        {
            ShowOnlyChosenSelectedCount++;
        }

        public void AddChosenDeselected()
        {
            DeselectChosenCount++;
        }

        public void SetPlayedWithChooseForMe(bool value)
        {
            IsPlayedWithChooseForMe = value;
        }

        public void AddChooseForMeSelected()
        {
            ChooseForMeSelectedCount++;
        }

        public void Reset()
        {
            ShowOnlyChosenDeselectedCount = ShowOnlyChosenSelectedCount = DeselectChosenCount = ChooseForMeSelectedCount = 0;
            IsPlayedWithChooseForMe = false;
        }
    }
}
