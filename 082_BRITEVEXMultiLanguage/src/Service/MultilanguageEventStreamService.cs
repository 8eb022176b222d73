/*
 * Turns language-selector and onboarding actions into event-stream analytics events. Each public
 * Track method builds one event, either by a fixed name or through an event factory. Only the
 * language-selected event goes through LogEventForced, which calls LogEventForce; every other
 * event goes through LogEvent. Both helpers first wrap the stream event with the analytics event
 * builder.
 */
using BRITEVEX.Analytics;
using static BRITEVEX.Analytics.EventStreaming.Events.ES;
using BRITEVEX.MultiLanguage.Model;

namespace BRITEVEX.MultiLanguage.Service
{
    public class MultilanguageEventStreamService : IMultilanguageEventStreamService
    {
        private readonly ISlotomaniaAnalytics _analytics;

        public MultilanguageEventStreamService(ISlotomaniaAnalytics analytics)
        {
            _analytics = analytics;
        }
        
        public void TrackLanguageSelectorPopupImpressionSuccessEvent(string triggerSource)
        {
            LogEvent(LanguageSelectorPopupImpressionSuccessEvent(triggerSource));
        }

        public void TrackLanguageSelectorFlowFailureEvent()
        {
            LogEvent(Event("LANGUAGE_SELECTOR_FLOW_FAILURE"));
        }

        public void TrackLanguageSelectorLanguageSelectedEvent(UserChoice userChoice, string triggerSource)
        {
            // Nothing is logged when the choice, its language or its identifier is null. This
            // covers the Closed result, which carries no language.
            if(userChoice?.Language?.Identifier != null)
                LogEventForced(LanguageSelectorLanguageSelectedEvent(userChoice.Language.Identifier, triggerSource));
        }

        public void TrackMultilanguageOnboardingShown()
        {
            LogEvent(Event("MULTILANGUAGE_ONBOARDING_SHOWN"));
        }

        public void TrackMultilanguageOnboardingClosed()
        {
            LogEvent(Event("MULTILANGUAGE_ONBOARDING_CLOSED"));
        }

        public void TrackSelectedLanguage(SelectedLanguagePackDto dto)
        {
            // All five fields are read from the dto, so a null dto throws before anything is
            // logged.
            LogEvent(LanguageIsSelectedEvent(dto.profileLanguage, dto.supportedLanguages, 
                dto.preferredLanguages, dto.currentLanguage, dto.isLanguageForced.ToString()));
        }

        private void LogEventForced(EventStreaming.EventStreamEvent streamEvent)
        {
            var analyticsEvent = _analytics.CreateEventBuilder(streamEvent)
                .Build();

            _analytics.LogEventForce(analyticsEvent);
        }

        private void LogEvent(EventStreaming.EventStreamEvent streamEvent)
        {
            var analyticsEvent = _analytics.CreateEventBuilder(streamEvent)
                .Build();

            _analytics.LogEvent(analyticsEvent);
        }
    }
}
