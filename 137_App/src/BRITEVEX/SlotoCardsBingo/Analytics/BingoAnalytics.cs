/*
 * Reports bingo board usage to the game's event stream: every method sends one event under a
 * single shared name, told apart by its "action" field, with at most one extra field holding the
 * open source, the flipped page or the error type as text.
 */
using BRITEVEX.Analytics;
using BRITEVEX.Analytics.EventStreaming.Events;
using BRITEVEX.SlotoCardsBingo.ErrorHandling.Model;

namespace BRITEVEX.SlotoCardsBingo.Analytics
{
    /// <summary>
    /// The bingo board's analytics events, sent to the game's event stream.
    /// </summary>
    public class BingoAnalytics : IBingoAnalytics
    {
        private const string EventName = "SlotoCardsBingoEvent";

        private readonly ISlotomaniaAnalytics _analytics;

        public BingoAnalytics(ISlotomaniaAnalytics analytics)
        {
            _analytics = analytics;
        }

        public void LogBingoOpenedEvent(BingoOpenSourceType source) =>
            _analytics.LogEvent(ES.Event(EventName, ("action", "opened"), ("source", source.ToString())));

        public void LogBingoPrizeAndRulesOpenedEvent() =>
            _analytics.LogEvent(ES.Event(EventName, ("action", "prizeAndRulesOpened")));

        /// <summary>
        /// The page goes as its decimal text, so index 2 is sent as "2".
        /// </summary>
        public void LogBingoPrizeAndRulesFlipEvent(int pageIndex) =>
            _analytics.LogEvent(ES.Event(EventName, ("action", "prizeAndRulesFlip"), ("page", pageIndex.ToString())));

        public void LogBingoError(BingoErrorType type) =>
            _analytics.LogEvent(ES.Event(EventName, ("action", "error"), ("type", type.ToString())));
    }
}
