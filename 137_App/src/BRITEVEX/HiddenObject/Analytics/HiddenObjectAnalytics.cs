/*
 * Turns each hidden-object event into a named event-stream event with string key/value fields. One
 * shared helper builds every event and passes it to the injected analytics logger.
 */
using System.Collections.Generic;
using BRITEVEX.Analytics;
using EventStreaming;

namespace BRITEVEX.HiddenObject.Analytics
{
    /// <summary>The hidden-object events sent to the event stream, each with its story.</summary>
    public class HiddenObjectAnalytics : IHiddenObjectAnalytics
    {
        private readonly SlotomaniaAnalytics _analytics;

        public HiddenObjectAnalytics(SlotomaniaAnalytics analytics)
        {
            _analytics = analytics;
        }

        /// <summary>
        /// The available items go into one comma-separated field, e.g. ["key","lamp"] gives
        /// "key,lamp".
        /// </summary>
        public void LogHintItems(string storyId, List<string> availableItems) =>
            Log("HiddenObjectHintUsedEvent", ("storyId", storyId), ("availableItems", string.Join(",", availableItems)));

        public void LogTakeItEasyPopupAppearanceEvent(string storyId) =>
            Log("HiddenObjectTakeItEasyPopupAppearanceEvent", ("storyId", storyId));

        public void LogWidgetHintButtonClicked() => Log("HiddenObjectWidgetHintButtonClickedEvent");

        /// <summary>
        /// The fields keep the order of the arguments. With no fields, for example the widget hint
        /// click, the event is sent with an empty field list.
        /// </summary>
        private void Log(string name, params (string Key, string Value)[] fields)
        {
            var fieldList = new List<KeyValuePair<string, string>>();
            foreach (var field in fields)
                fieldList.Add(new KeyValuePair<string, string>(field.Key, field.Value));
            _analytics.LogEvent(new EventStreamEvent(name) { Fields = fieldList });
        }
    }
}
