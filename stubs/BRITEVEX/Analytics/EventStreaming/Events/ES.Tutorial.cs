// Stand-in for the framework's event-stream events (BRITEVEX.Analytics.EventStreaming.Events.ES), continued: the
// tutorials' steps (130).
using EventStreaming;

namespace BRITEVEX.Analytics.EventStreaming.Events
{
    public static partial class ES
    {
        public static EventStreamEvent StartTutorialStepEvent(string tutorialType, string step) =>
            Event(nameof(StartTutorialStepEvent), ("tutorialType", tutorialType), ("step", step));

        public static EventStreamEvent FinishTutorialStepEvent(string tutorialType, string step) =>
            Event(nameof(FinishTutorialStepEvent), ("tutorialType", tutorialType), ("step", step));

        public static EventStreamEvent OnboardingProgressTaskCompletedEvent(string task) =>
            Event(nameof(OnboardingProgressTaskCompletedEvent), ("task", task));
    }
}
