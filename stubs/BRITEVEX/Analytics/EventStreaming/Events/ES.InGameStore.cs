// Stand-in for the framework's event-stream events of the in-game stores (BRITEVEX.Analytics.EventStreaming.Events.ES):
// a purchase started, succeeded (with its source, cost and currency) or failed (with the result).
using EventStreaming;

namespace BRITEVEX.Analytics.EventStreaming.Events
{
    public static partial class ES
    {
        public static EventStreamEvent AstrologyStorePurchaseStartedEvent(string transactionSource, string cost, string currencyId) =>
            Event(nameof(AstrologyStorePurchaseStartedEvent), ("transactionSource", transactionSource), ("cost", cost), ("currencyId", currencyId));

        public static EventStreamEvent AstrologyStorePurchaseSuccessEvent(string transactionSource, string cost, string currencyId) =>
            Event(nameof(AstrologyStorePurchaseSuccessEvent), ("transactionSource", transactionSource), ("cost", cost), ("currencyId", currencyId));

        public static EventStreamEvent AstrologyStorePurchaseFailedEvent(string transactionSource, string result) =>
            Event(nameof(AstrologyStorePurchaseFailedEvent), ("transactionSource", transactionSource), ("result", result));

        public static EventStreamEvent EvrotecFunStorePurchaseStartedEvent(string transactionSource, string cost, string currencyId) =>
            Event(nameof(EvrotecFunStorePurchaseStartedEvent), ("transactionSource", transactionSource), ("cost", cost), ("currencyId", currencyId));

        public static EventStreamEvent EvrotecFunStorePurchaseSuccessEvent(string transactionSource, string cost, string currencyId) =>
            Event(nameof(EvrotecFunStorePurchaseSuccessEvent), ("transactionSource", transactionSource), ("cost", cost), ("currencyId", currencyId));

        public static EventStreamEvent EvrotecFunStorePurchaseFailedEvent(string transactionSource, string result) =>
            Event(nameof(EvrotecFunStorePurchaseFailedEvent), ("transactionSource", transactionSource), ("result", result));

        public static EventStreamEvent HappypawsPetStorePurchaseStartedEvent(string transactionSource, string cost, string currencyId) =>
            Event(nameof(HappypawsPetStorePurchaseStartedEvent), ("transactionSource", transactionSource), ("cost", cost), ("currencyId", currencyId));

        public static EventStreamEvent HappypawsPetStorePurchaseSuccessEvent(string transactionSource, string cost, string currencyId) =>
            Event(nameof(HappypawsPetStorePurchaseSuccessEvent), ("transactionSource", transactionSource), ("cost", cost), ("currencyId", currencyId));

        public static EventStreamEvent HappypawsPetStorePurchaseFailedEvent(string transactionSource, string result) =>
            Event(nameof(HappypawsPetStorePurchaseFailedEvent), ("transactionSource", transactionSource), ("result", result));

        public static EventStreamEvent PuzzleStorePurchaseStartedEvent(string transactionSource, string cost, string currencyId) =>
            Event(nameof(PuzzleStorePurchaseStartedEvent), ("transactionSource", transactionSource), ("cost", cost), ("currencyId", currencyId));

        public static EventStreamEvent PuzzleStorePurchaseSuccessEvent(string transactionSource, string cost, string currencyId) =>
            Event(nameof(PuzzleStorePurchaseSuccessEvent), ("transactionSource", transactionSource), ("cost", cost), ("currencyId", currencyId));

        public static EventStreamEvent PuzzleStorePurchaseFailedEvent(string transactionSource, string result) =>
            Event(nameof(PuzzleStorePurchaseFailedEvent), ("transactionSource", transactionSource), ("result", result));

        public static EventStreamEvent SlotoHeroesStorePurchaseStartedEvent(string transactionSource, string cost, string currencyId) =>
            Event(nameof(SlotoHeroesStorePurchaseStartedEvent), ("transactionSource", transactionSource), ("cost", cost), ("currencyId", currencyId));

        public static EventStreamEvent SlotoHeroesStorePurchaseSuccessEvent(string transactionSource, string cost, string currencyId) =>
            Event(nameof(SlotoHeroesStorePurchaseSuccessEvent), ("transactionSource", transactionSource), ("cost", cost), ("currencyId", currencyId));

        public static EventStreamEvent SlotoHeroesStorePurchaseFailedEvent(string transactionSource, string result) =>
            Event(nameof(SlotoHeroesStorePurchaseFailedEvent), ("transactionSource", transactionSource), ("result", result));
    }
}
