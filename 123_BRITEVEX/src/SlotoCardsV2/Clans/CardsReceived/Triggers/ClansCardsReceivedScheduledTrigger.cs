/*
 * Schedules the clan cards-received trigger through the shared scheduled-trigger base, choosing a
 * delay from configuration by the current application state.
 */
using SF.Common.Time;
using SF.Common.Utils;
using SF.Common.View.Communication;
using BRITEVEX.SlotoCardsV2.Clans.CardsReceived.Common.Configuration;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Triggers;

namespace BRITEVEX.SlotoCardsV2.Clans.CardsReceived.Triggers
{
    internal class ClansCardsReceivedScheduledTrigger : CardsReceivedScheduledTrigger, IClansCardsReceivedScheduledTrigger
    {
        private readonly IClansCardsReceivedConfig _clansCardsReceivedConfig;
        private readonly IObservableViewContext _observableViewContext;

        public ClansCardsReceivedScheduledTrigger(CountDownTimer timer, IDateTimeService dateTimeService, IClansCardsReceivedConfig clansCardsReceivedConfig, IObservableViewContext observableViewContext)
            : base(timer, dateTimeService, "ClansCardsReceivedScheduledTrigger")
        {
            _clansCardsReceivedConfig = clansCardsReceivedConfig;
            _observableViewContext = observableViewContext;
        }

        /// <summary>
        /// Does nothing while the base trigger is disabled. Otherwise it uses SlotTriggerTime when
        /// the application state is GameView and LobbyTriggerTime in every other state, then passes
        /// that delay to Schedule.
        /// </summary>
        public void ScheduleClansCardsReceived()
        {
            if (!_enabled)
            {
                return;
            }

            var delay = _clansCardsReceivedConfig.LobbyTriggerTime;
            if (_observableViewContext.ViewContextApplicationState == SF.Common.GameState.ApplicationState.GameView)
            {
                delay = _clansCardsReceivedConfig.SlotTriggerTime;
            }
            Schedule(delay);
        }

    }
}
