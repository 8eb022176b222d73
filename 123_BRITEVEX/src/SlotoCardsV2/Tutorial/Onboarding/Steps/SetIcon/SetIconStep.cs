/*
 * Defines the onboarding step that runs SetIconPresenter with SetIconStepData, and offers it only
 * while the Album popup is the current popup.
 */
using System.Threading.Tasks;
using SF.Common.Core.Diagnostic.Logging;
using SF.Common.UI;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Common;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.Common;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.Model;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.SetIcon.Model;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.SetIcon.Presenter;
using BRITEVEX.Tutorial.Api.Handler;

namespace BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.SetIcon
{
	internal class SetIconStep : OnboardingStep<SetIconPresenter, SetIconStepData>
	{
		#region Properties

		/// <summary>
		/// Priority 3 is the highest value among the steps here: SetIndication uses 2 and Welcome
		/// uses 0.
		/// </summary>
		public override int Priority => 3;

		#endregion

		#region Constructors and destructors

		public SetIconStep([NotNull] ISlotoCardsCurrentPopupProvider currentPopupProvider)
				: base(currentPopupProvider)
		{
		}

		#endregion

		#region Methods

		/// <summary>
		/// Reads the current popup type on each call and wraps the comparison in an already
		/// completed task.
		/// </summary>
		public override Task<bool> IsAvailable()
		{
			return Task.FromResult(CurrentPopupProvider.CurrentPopupType == SlotoCardsPopupType.Album);
		}

		#endregion
	}
}
