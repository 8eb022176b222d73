/*
 * Turns the counters read from IWOSStatisticsProvider into analytics output.
 * SendButtonsClicksEvent logs one buttons-clicked counter event through ISlotomaniaAnalytics.
 * GetChooseForMeOption maps choose-for-me usage to a small numeric code. The class only reads the
 * provider and never resets it.
 */
using BRITEVEX.Analytics;
using BRITEVEX.Analytics.EventStreaming.Events;

namespace BRITEVEX.WheelOfStarsV2.Common.Analytics
{
    internal class WOSCollectedAnalytics : IWOSCollectedAnalytics
    {
        private readonly IWOSStatisticsProvider _statisticsProvider;
        private readonly ISlotomaniaAnalytics _analytics;

        public WOSCollectedAnalytics(IWOSStatisticsProvider statisticsProvider, ISlotomaniaAnalytics analytics)
        {
            _statisticsProvider = statisticsProvider;
            _analytics = analytics;
        }

        public void SendButtonsClicksEvent()
        {
            // When all three counters are zero there were no such clicks, so no event is logged at
            // all.
            if (_statisticsProvider.ShowOnlyChosenSelectedCount == 0 &&
                _statisticsProvider.ShowOnlyChosenDeselectedCount == 0 &&
                _statisticsProvider.DeselectChosenCount == 0)
            {
                return;
            }

            var showSelectedOnlyChosen = _statisticsProvider.ShowOnlyChosenSelectedCount.ToString();
            var showSelectedOnlyNotChosen = _statisticsProvider.ShowOnlyChosenDeselectedCount.ToString();
            var deselectedChoose = _statisticsProvider.DeselectChosenCount.ToString();

            // The three counts are passed as decimal strings in this fixed argument order.
            _analytics.LogEvent(ES.Wos2ButtonsClickedCounterEvent(showSelectedOnlyChosen, showSelectedOnlyNotChosen, deselectedChoose));
        }

        public int GetChooseForMeOption()
        {
            var isUsedChooseForMe = _statisticsProvider.IsPlayedWithChooseForMe;
            var chooseForMeSelectedCount = _statisticsProvider.ChooseForMeSelectedCount;

            // The codes are 1 when the flag is false and the count is zero, 2 when the flag is
            // false and the count is above zero, and 3 when the flag is true and the count is
            // above zero. Any other case, such as a true flag with a zero count, stays 0.
            var showEventValue = 0;
            if (!isUsedChooseForMe && chooseForMeSelectedCount == 0)
            {
                showEventValue = 1;
            }
            else if (!isUsedChooseForMe && chooseForMeSelectedCount > 0)
            {
                showEventValue = 2;
            }
            else if (isUsedChooseForMe && chooseForMeSelectedCount > 0)
            {
                showEventValue = 3;
            }

            return showEventValue;
        }

    }
}
