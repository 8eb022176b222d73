// Stand-in for the framework's event-stream events of the language selector (BRITEVEX.Analytics.EventStreaming.Events.ES,
// the multi-language part): each makes an event named after the method, carrying its arguments as fields.
using EventStreaming;

namespace BRITEVEX.Analytics.EventStreaming.Events
{
    public static partial class ES
    {
        public static EventStreamEvent LanguageSelectorPopupImpressionSuccessEvent(string triggerSource) =>
            Event(nameof(LanguageSelectorPopupImpressionSuccessEvent), ("triggerSource", triggerSource));

        public static EventStreamEvent LanguageSelectorLanguageSelectedEvent(string language, string triggerSource) =>
            Event(nameof(LanguageSelectorLanguageSelectedEvent), ("language", language), ("triggerSource", triggerSource));

        public static EventStreamEvent LanguageIsSelectedEvent(string profileLanguage, string supportedLanguages, string preferredLanguages,
            string currentLanguage, string isLanguageForced) =>
            Event(nameof(LanguageIsSelectedEvent), ("profileLanguage", profileLanguage), ("supportedLanguages", supportedLanguages),
                ("preferredLanguages", preferredLanguages), ("currentLanguage", currentLanguage), ("isLanguageForced", isLanguageForced));
    }
}
