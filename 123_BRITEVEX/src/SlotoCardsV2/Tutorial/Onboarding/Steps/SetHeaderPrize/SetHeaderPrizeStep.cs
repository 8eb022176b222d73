/*
 * Defines the header prize onboarding step, which runs SetHeaderPrizePresenter with
 * SetHeaderPrizeStepData from the current popup, has priority 4 and is available only while an
 * album set popup is current.
 */
using System.Threading.Tasks;
using JetBrains.Annotations;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Common;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.Common;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.Model;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.SetHeaderPrize.Model;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.SetHeaderPrize.Presenter;

namespace BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.SetHeaderPrize
{
    internal class SetHeaderPrizeStep : OnboardingStep<SetHeaderPrizePresenter, SetHeaderPrizeStepData>
    {
        public override int Priority => 4;

        public SetHeaderPrizeStep([NotNull] ISlotoCardsCurrentPopupProvider currentPopupProvider)
            : base(currentPopupProvider)
        {
        }

        public override Task<bool> IsAvailable()
        {
            // The shiny step needs the album popup, but this step needs the album set popup.
            return Task.FromResult(CurrentPopupProvider.CurrentPopupType == SlotoCardsPopupType.AlbumSet);
        }
    }
}
