// Stand-in for the payments framework's event-stream events of a purchase started (BRITEVEX.Payments.API.Analytics): the
// player started buying from a source, in a state of the game (lobby or slot), for the monitoring stream named.
using BRITEVEX.Analytics.EventStreaming.Events;
using BRITEVEX.Payments.API.Model;
using EventStreaming;
using SF.Common.GameState;

namespace BRITEVEX.Payments.API.Analytics
{
    public static class BuyActionEvents
    {
        public static EventStreamEvent UserBuyActionEvent(TransactionSourceType sourceType, ApplicationState applicationState, string stream) =>
            ES.Event(nameof(UserBuyActionEvent), ("source", sourceType.ToString()), ("applicationState", applicationState.ToString()),
                ("stream", stream));
    }
}
