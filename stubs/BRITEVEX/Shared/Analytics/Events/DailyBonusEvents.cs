// Stand-in for the framework's daily bonus event-stream events (BRITEVEX.Shared.Analytics.Events.DailyBonusEvents):
// the mega bonus wheel's server calls (values, spin, collect) and its errors, with the bonus kind.
using ApiCommunication.Network;
using BRITEVEX.Analytics.EventStreaming.Events;
using BRITEVEX.Bonuses.API.Models;
using EventStreaming;

namespace BRITEVEX.Shared.Analytics.Events
{
    public static class DailyBonusEvents
    {
        public static EventStreamEvent MegaBonusErrorEvent(BonusTypeId bonusType, string message) =>
            ES.Event(nameof(MegaBonusErrorEvent), ("bonusType", bonusType.ToString()), ("message", message));

        public static EventStreamEvent GetMegaBonusEvent<T>(BonusTypeId bonusType, ApiResponse<T> response) =>
            ES.Event(nameof(GetMegaBonusEvent), ("bonusType", bonusType.ToString()));

        public static EventStreamEvent SpinMegaBonusEvent<T>(BonusTypeId bonusType, ApiResponse<T> response) =>
            ES.Event(nameof(SpinMegaBonusEvent), ("bonusType", bonusType.ToString()));

        public static EventStreamEvent CollectMegaBonusEvent<T>(BonusTypeId bonusType, long bonusId, ApiResponse<T> response) =>
            ES.Event(nameof(CollectMegaBonusEvent), ("bonusType", bonusType.ToString()), ("bonusId", bonusId.ToString()));
    }
}
