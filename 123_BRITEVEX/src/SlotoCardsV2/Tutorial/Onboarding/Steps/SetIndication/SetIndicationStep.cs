/*
 * Defines the onboarding step that runs SetIndicationStepPresenter with SetIndicationStepData,
 * available only while the Album popup is current.
 */
using System.Threading.Tasks;
using SF.Common.Core.Diagnostic.Logging;
using SF.Common.UI;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Common;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.Common;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.Model;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.SetIndication.Model;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.SetIndication.Presenter;
using BRITEVEX.Tutorial.Api.Handler;

namespace BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.SetIndication
{
	internal class SetIndicationStep : OnboardingStep<SetIndicationStepPresenter, SetIndicationStepData>
	{
		#region Properties

		/// <summary>
		/// Priority 2 sits between Welcome at 0 and SetIcon at 3.
		/// </summary>
		public override int Priority => 2;

		#endregion

		#region Constructors and destructors

		public SetIndicationStep([NotNull] ISlotoCardsCurrentPopupProvider currentPopupProvider)
				: base(currentPopupProvider)
		{
		}

		#endregion

		#region Methods

		/// <summary>
		/// Checks the current popup type on every call, so availability follows popup changes; the
		/// result comes back as a completed task.
		/// </summary>
		public override Task<bool> IsAvailable()
		{
			return Task.FromResult(CurrentPopupProvider.CurrentPopupType == SlotoCardsPopupType.Album);
		}

		#endregion
	}
}
