/*
 * Defines the onboarding step that runs WelcomeStepPresenter with WelcomeStepData, available only
 * while the Album popup is current.
 */
using System.Threading.Tasks;
using SF.Common.Core.Diagnostic.Logging;
using SF.Common.UI;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Common;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.Common;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.Model;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.Welcome.Model;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.Welcome.Presenter;
using BRITEVEX.Tutorial.Api.Handler;

namespace BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.Welcome
{
	internal class WelcomeStep : OnboardingStep<WelcomeStepPresenter, WelcomeStepData>
	{
		#region Properties

		/// <summary>
		/// Priority 0 is the lowest value of the three steps here; SetIndication uses 2 and SetIcon
		/// uses 3.
		/// </summary>
		public override int Priority => 0;

		#endregion

		#region Constructors and destructors

		public WelcomeStep([NotNull] ISlotoCardsCurrentPopupProvider currentPopupProvider)
				: base(currentPopupProvider)
		{
		}

		#endregion

		#region Methods

		/// <summary>
		/// Uses the same Album check as the other steps, evaluated on each call and returned as a
		/// completed task.
		/// </summary>
		public override Task<bool> IsAvailable()
		{
			return Task.FromResult(CurrentPopupProvider.CurrentPopupType == SlotoCardsPopupType.Album);
		}

		#endregion
	}
}
