/*
 * A scheduled trigger that arms itself with the configured login delay at most once for the life
 * of the instance.
 */
using SF.Common.Time;
using SF.Common.Utils;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Configuration;
using XLog;

namespace BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Triggers
{
    internal class CardsReceivedLoginTrigger : CardsReceivedScheduledTrigger, ICardsReceivedLoginTrigger
    {
        private readonly ICardsReceivedCommonConfig _cardsReceivedCommonConfig;
        private bool _loginTriggerUsed;

        public CardsReceivedLoginTrigger(
            CountDownTimer timer,
            IDateTimeService dateTimeService,
            ICardsReceivedCommonConfig cardsReceivedCommonConfig)
            : base(timer, dateTimeService, "CardsReceivedLoginTrigger")
        {
            _cardsReceivedCommonConfig = cardsReceivedCommonConfig;
        }

        /// <summary>
        /// Returns true when it does nothing because the trigger is disabled or a countdown is
        /// pending, and also when it schedules now. It returns false only when the trigger is
        /// enabled and idle but the login delay was already used. For example, the first call while
        /// idle schedules LoginTriggerTime and returns true. After that countdown fires, a second
        /// call returns false.
        /// </summary>
        public bool ScheduleLoginTrigger()
        {
            if (!_enabled || _timeLeft > 0.0)
                return true;
            
            if (_loginTriggerUsed)
                return false;
            _loginTriggerUsed = true;
            Schedule(_cardsReceivedCommonConfig.LoginTriggerTime);
            return true;
        }
    }
}
