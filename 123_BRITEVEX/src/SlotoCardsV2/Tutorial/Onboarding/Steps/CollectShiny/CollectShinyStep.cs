/*
 * Defines the shiny-collect onboarding step, which runs CollectShinyPresenter with
 * CollectShinyStepData and is available only while the album popup is current.
 */
using System.Threading.Tasks;
using JetBrains.Annotations;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Common;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.CollectShiny.Model;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.CollectShiny.Presenter;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.Common;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.Model;

namespace BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.CollectShiny
{
    internal class CollectShinyStep : OnboardingStep<CollectShinyPresenter, CollectShinyStepData>
    {
        public override int Priority => 1;

        public CollectShinyStep([NotNull] ISlotoCardsCurrentPopupProvider currentPopupProvider)
            : base(currentPopupProvider)
        {
        }

        public override Task<bool> IsAvailable()
        {
            // The check is synchronous against the current popup type, so the returned task has
            // already completed.
            return Task.FromResult(CurrentPopupProvider.CurrentPopupType == SlotoCardsPopupType.Album);
        }
    }
}
