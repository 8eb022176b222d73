/*
 * Presenter for the header prize step: it keeps the SetHeaderPrizeStepData given at construction.
 * On initialization it has the tutorial handler show SetHeaderPrizeStepView with that data under
 * the SetHeaderPrize step name, and completes after the show task resolves.
 */
using System.Threading.Tasks;
using SF.Common;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.API;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Common;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.Common.Presenter;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.SetHeaderPrize.Model;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.SetHeaderPrize.View;

namespace BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.SetHeaderPrize.Presenter
{
    internal class SetHeaderPrizePresenter : OnboardingBasePresenter
    {
        private readonly SetHeaderPrizeStepData _data;

        public SetHeaderPrizePresenter(
            IOnboardingTutorialHandlerProvider tutorialHandlerProvider,
            SetHeaderPrizeStepData data)
            : base(tutorialHandlerProvider)
        {
            _data = data;
        }

        /// <inheritdoc />
        protected override async Task OnInitialize()
        {
            // Unlike the shiny presenter, this overload forwards _data along with the view type,
            // and Complete waits for the show task.
            await TutorialHandlerProvider.TutorailHandler.ShowStepWithData<SetHeaderPrizeStepView, SetHeaderPrizeStepData>(OnboardingTutorialStepNames.SetHeaderPrize,
                    1,
                    _data,
                    DisposeToken)
                .Then(Complete, DisposeToken);
        }
    }
}
