/*
 * Sends My Daily Treat analytics events, and every event carries the same three values: the cycle
 * number, the step in the cycle and the bonus id. The constructor first takes these values from
 * the service's cached calendar. They are then refreshed each time the service raises
 * TreatsCalendarReceived, so later events describe the most recently received calendar. Dispose
 * removes that event handler.
 */
using System;
using BRITEVEX.Analytics;
using BRITEVEX.Analytics.EventStreaming.Events;
using BRITEVEX.MyDailyTreat.Service;
using AnalyticsES = BRITEVEX.Analytics.EventStreaming.Events.ES;


namespace BRITEVEX.MyDailyTreat.Analytics
{
    public class MyDailyTreatAnalytics : IMyDailyTreatAnalytics, IDisposable
    {
        private readonly RenvatraAnalytics _analytics;
        private readonly IMyDailyTreatService _myDailyTreatService;
        /// <summary>
        /// One-based number of the current calendar page, sent as a string in every event.
        /// </summary>
        private int _cycleNumber;
        /// <summary>
        /// One-based position of the active bonus on the page; it stays 0 until a calendar with an
        /// active bonus has been seen.
        /// </summary>
        private int _stepInCycle;
        /// <summary>
        /// Id of the active bonus; it stays null until an active bonus has been found.
        /// </summary>
        private string _bonusId;
        public MyDailyTreatAnalytics(RenvatraAnalytics analytics, IMyDailyTreatService myDailyTreatService)
        {
            _analytics = analytics;
            _myDailyTreatService = myDailyTreatService;

            SetParameters(_myDailyTreatService.GetCachedCalendar);
            _myDailyTreatService.TreatsCalendarReceived += OnTreatsCalendarReceived;
        }

        public void LogCollectRewardImpressionSuccessEvent()
        {
            _analytics.LogEvent(AnalyticsES.MyDailyTreatCollectRewardImpressionSuccessEvent(_cycleNumber.ToString(), _stepInCycle.ToString(), _bonusId));
        }

        public void LogCollectRewardImpressionFailedEvent()
        {
            _analytics.LogEvent(AnalyticsES.MyDailyTreatCollectRewardImpressionFailedEvent(_cycleNumber.ToString(), _stepInCycle.ToString(), _bonusId));
        }

        public void LogCollectRewardUserActionEvent()
        {
            _analytics.LogEvent(AnalyticsES.MyDailyTreatCollectRewardUserActionEvent(_cycleNumber.ToString(), _stepInCycle.ToString(), _bonusId));
        }

        public void LogCollectRewardOperationSuccessEvent()
        {
            _analytics.LogEvent(AnalyticsES.MyDailyTreatCollectRewardOperationSuccessEvent(_cycleNumber.ToString(), _stepInCycle.ToString(), _bonusId));
        }

        public void LogCollectRewardOperationFailedEvent()
        {
            _analytics.LogEvent(AnalyticsES.MyDailyTreatCollectRewardOperationFailedEvent(_cycleNumber.ToString(), _stepInCycle.ToString(), _bonusId));
        }

        public void LogCalendarImpressionSuccessEvent()
        {
            _analytics.LogEvent((AnalyticsES.MyDailyTreatCalendarImpressionSuccessEvent(_cycleNumber.ToString(), _stepInCycle.ToString(), _bonusId)));
        }
        
        public void LogCalendarImpressionFailedEvent()
        {
            _analytics.LogEvent((AnalyticsES.MyDailyTreatCalendarImpressionFailedEvent(_cycleNumber.ToString(), _stepInCycle.ToString(), _bonusId)));
        }

        public void LogCycleCompletedEvent()
        {
            _analytics.LogEvent((AnalyticsES.MyDailyTreatCycleCompletedEvent(_cycleNumber.ToString(), _stepInCycle.ToString(), _bonusId)));
        }

        /// <summary>
        /// Derives the event values from a calendar. Example: CurrentPageIndex 1 with bonus
        /// statuses collected, active, locked gives cycle 2 and step 2, with the second bonus's id.
        /// Only the first bonus whose status is exactly "active" counts. If no bonus is active, the
        /// cycle number still updates but the step and bonus id keep their earlier values.
        /// </summary>
        private void SetParameters(Model.MyDailyTreatCalendarModel model)
        {
            _cycleNumber = model.CurrentPageIndex + 1;
            for (var i = 0; i < model.Bonuses.Length; i++)
            {
                if (model.Bonuses[i].Status == "active")
                {
                    _stepInCycle = i + 1;
                    _bonusId = model.Bonuses[i].BonusId;
                    break;
                }
            }
        }

        private void OnTreatsCalendarReceived(Model.MyDailyTreatCalendarModel model)
        {
            SetParameters(model);
        }

        public void Dispose()
        {
            _myDailyTreatService.TreatsCalendarReceived -= OnTreatsCalendarReceived;
        }
    }
}
