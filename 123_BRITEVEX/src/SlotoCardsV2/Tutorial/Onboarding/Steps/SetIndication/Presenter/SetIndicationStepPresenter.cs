/*
 * Runs the indication step: it waits unless the data is marked sequenced, shows
 * SetIndicationStepView with the stored data, then completes the presenter, with every stage bound
 * to DisposeToken.
 */
using System.Threading.Tasks;
using JetBrains.Annotations;
using Monosyne;
using SF.Common;
using SF.Common.Observables;
using SF.Common.Time;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.API;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Common;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.Common.Presenter;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.SetIndication.Model;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.SetIndication.View;
using BRITEVEX.Tutorial.Api.Handler;
using BRITEVEX.Tutorial.Api.Handler.View;

namespace BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.SetIndication.Presenter
{
	internal class SetIndicationStepPresenter : OnboardingBasePresenter
	{
		#region Fields

		private readonly SetIndicationStepData _data;
		private readonly IDelayWrapper _delayWrapper;

		#endregion

		#region Constructors and destructors

		public SetIndicationStepPresenter(IOnboardingTutorialHandlerProvider tutorialHandlerProvider,
				[NotNull] SetIndicationStepData data,
				[JetBrains.Annotations.NotNull] IDelayWrapper delayWrapper) : base(tutorialHandlerProvider)
		{
			_data = data;
			_delayWrapper = delayWrapper;
		}

		#endregion

		#region Methods

		protected override async Task OnInitialize()
		{
			// Each Then stage starts only after the one before it finishes, so the view appears
			// after the delay and Complete runs after the shown step's task ends.
			await Observable.FromAsync(DelayBeforeAlbumOpening).Then(() => TutorialHandlerProvider.
					TutorailHandler.ShowStepWithData<SetIndicationStepView, SetIndicationStepData>(
							OnboardingTutorialStepNames.SetIndication, 1,
							_data, DisposeToken), DisposeToken).Then(Complete, DisposeToken);
		}

		/// <summary>
		/// Returns Unit.Nothing so that Observable.FromAsync can wrap the delay; sequenced data
		/// skips the 2200 wait and continues at once.
		/// </summary>
		private async Task<Unit> DelayBeforeAlbumOpening()
		{
			if (!_data.IsSequenced)
			{
				await _delayWrapper.Delay(2200);
			}
			return Unit.Nothing;
		}

		#endregion
	}
}
