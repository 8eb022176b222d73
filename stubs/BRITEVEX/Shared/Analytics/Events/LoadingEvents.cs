// Stand-in for the framework's loading-funnel events (BRITEVEX.Shared.Analytics.Events.LoadingEvents): the login screen
// shown, and each of its buttons pressed, as event-stream events named after the maker.
using BRITEVEX.Analytics.EventStreaming.Events;
using EventStreaming;

namespace BRITEVEX.Shared.Analytics.Events
{
    public static class LoadingEvents
    {
        public static EventStreamEvent LoginScreenEvent() => ES.Event(nameof(LoginScreenEvent));

        public static EventStreamEvent ALoginScreenButtonLaterEvent() => ES.Event(nameof(ALoginScreenButtonLaterEvent));

        public static EventStreamEvent ALoginScreenButtonOneConnectEvent() => ES.Event(nameof(ALoginScreenButtonOneConnectEvent));

        public static EventStreamEvent ALoginScreenButtonMailruEvent() => ES.Event(nameof(ALoginScreenButtonMailruEvent));

        public static EventStreamEvent ALoginScreenButtonOdnoklassnikiEvent() => ES.Event(nameof(ALoginScreenButtonOdnoklassnikiEvent));

        public static EventStreamEvent ALoginScreenButtonVkontakteEvent() => ES.Event(nameof(ALoginScreenButtonVkontakteEvent));
    }
}
