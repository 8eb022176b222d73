/*
 * Shows WelcomeStepView as the welcome step with no extra data, then completes the presenter once
 * showing it finishes; both stages are bound to DisposeToken.
 */
using System.Threading.Tasks;
using JetBrains.Annotations;
using SF.Common;
using SF.Common.Core.AsyncActionStateMachine;
using SF.Common.Observables;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.API;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Common;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.Common.Presenter;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.Welcome.View;
using BRITEVEX.Tutorial.Api.Handler;
using BRITEVEX.Tutorial.Api.Handler.View;

namespace BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.Welcome.Presenter
{
	internal class WelcomeStepPresenter : OnboardingBasePresenter
	{
		#region Constructors and destructors

		public WelcomeStepPresenter(IOnboardingTutorialHandlerProvider tutorialHandlerProvider)
				: base(tutorialHandlerProvider)
		{
		}

		#endregion

		#region Methods

		protected override async Task OnInitialize()
		{
			// Unlike the indication presenter, there is no delay before the view is shown;
			// Complete is chained with Then, so it runs only after the step's task ends.
			await TutorialHandlerProvider.TutorailHandler.ShowStep<WelcomeStepView>(OnboardingTutorialStepNames.Welcome,
					1, DisposeToken).Then(Complete, DisposeToken);
		}

		#endregion
	}
}
