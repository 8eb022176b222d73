/*
 * Registers the onboarding step names with the tutorial handler under a fixed tutorial key,
 * passing TutorialStepsDependency.IsPlaying and the caller's stop token. It returns the handler's
 * bool result for the loading presenter to report as its own.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.API;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Common;
using BRITEVEX.Tutorial.Api.Handler;

namespace BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Loading.Interactor
{
    class OnboardingLoadingInteractor : IOnboardingLoadingInteractor
    {
        private readonly IOnboardingTutorialHandlerProvider _tutorialHandlerProvider;

        public OnboardingLoadingInteractor(IOnboardingTutorialHandlerProvider tutorialHandlerProvide)
        {
            _tutorialHandlerProvider = tutorialHandlerProvide;
        }

        public Task<bool> SetupSteps(CancellationToken stopToken)
        {
            return _tutorialHandlerProvider.TutorailHandler.Setup(OnboardingTutorialStepNames.Steps, TutorialStepsDependency.IsPlaying, "slotocardsv2_shiny_onboarding", stopToken);
        }
    }
}
