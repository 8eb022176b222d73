/*
 * Holds the tutorial handler injected at construction and exposes it unchanged; registered as a
 * single instance, so all callers share it.
 */
using BRITEVEX.Tutorial.Api.Handler;

namespace BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Common
{
    public class OnboardingTutorialHandlerProvider : IOnboardingTutorialHandlerProvider
    {
        public OnboardingTutorialHandlerProvider(ITutorialHandler tutorailHandler)
        {
            TutorailHandler = tutorailHandler;
        }

        public ITutorialHandler TutorailHandler { get; }
    }
}
