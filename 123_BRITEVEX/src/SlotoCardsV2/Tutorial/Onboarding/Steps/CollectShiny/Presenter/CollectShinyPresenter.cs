/*
 * Presenter for the shiny step: on initialization it asks the tutorial handler to show
 * CollectShinyStepView under the CollectShiny step name, then completes once that show task
 * resolves.
 */
using System.Threading.Tasks;
using JetBrains.Annotations;
using SF.Common;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.API;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Common;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.CollectShiny.View;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.Common.Presenter;

namespace BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.CollectShiny.Presenter
{
    internal class CollectShinyPresenter : OnboardingBasePresenter
    {
        public CollectShinyPresenter([NotNull] IOnboardingTutorialHandlerProvider tutorialHandlerProvider)
            : base(tutorialHandlerProvider)
        {
        }

        /// <inheritdoc />
        protected override async Task OnInitialize()
        {
            // Complete runs only as the continuation of the show task, and both the show call and
            // the continuation are bound to DisposeToken.
            await TutorialHandlerProvider.TutorailHandler.ShowStep<CollectShinyStepView>(OnboardingTutorialStepNames.CollectShiny, 1, DisposeToken)
                .Then(Complete, DisposeToken);
        }
    }
}
