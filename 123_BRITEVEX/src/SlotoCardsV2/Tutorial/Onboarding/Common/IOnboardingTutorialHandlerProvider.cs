/*
 * Exposes the tutorial handler used by onboarding through the TutorailHandler property.
 */
using BRITEVEX.Tutorial.Api.Handler;

namespace BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Common
{
    internal interface IOnboardingTutorialHandlerProvider
    {
        ITutorialHandler TutorailHandler { get; }
    }
}
