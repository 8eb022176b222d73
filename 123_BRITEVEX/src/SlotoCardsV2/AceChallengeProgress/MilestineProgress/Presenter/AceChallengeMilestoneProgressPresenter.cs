/*
 * Shows the milestone progress popup and completes once showing ends. OnInitialize puts the stored
 * image URL on the view first and then shows the view through the injected view context in the
 * background. The popup's bool result is discarded.
 */
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common;
using SF.Common.UI;
using BRITEVEX.SlotoCardsV2.AceChallengeProgress.MilestineProgress.Interactor;
using BRITEVEX.SlotoCardsV2.AceChallengeProgress.MilestineProgress.View;
using BRITEVEX.Viper;

namespace BRITEVEX.SlotoCardsV2.AceChallengeProgress.MilestineProgress.Presenter
{
	internal class AceChallengeMilestoneProgressPresenter : PresenterBase
	{
		private readonly IViewContext _viewContext;
		private readonly IAceChallengeMilestoneProgressView _aceChallengeMilestoneProgressView;
		private readonly IAceChallengeMilestoneProgressInteractor _interactor;

		public AceChallengeMilestoneProgressPresenter(
			IViewContext viewContext,
			IAceChallengeMilestoneProgressView aceChallengeMilestoneProgressView,
			IAceChallengeMilestoneProgressInteractor interactor)
		{
			_viewContext = viewContext;
			_aceChallengeMilestoneProgressView = aceChallengeMilestoneProgressView;
			_interactor = interactor;
		}

		protected override Task OnInitialize()
		{
			InitializeView();
			// Catch comes before Then, so both a normal end and a swallowed exception lead to
			// Complete.
			_ = ShowPopup()
				.Catch(ex => { }, Unit.Nothing, DisposeToken)
				.Then(Complete, DisposeToken);

			return Task.FromResult(Unit.Nothing);
		}

		protected override void OnDispose()
		{
		}

		private async Task<Unit> ShowPopup()
		{
			await _viewContext.Show<bool, AbstractNode>(_aceChallengeMilestoneProgressView, DisposeToken);
			return Unit.Nothing;
		}

		private void InitializeView()
		{
			// Runs before ShowPopup, so the view has its URL before it is shown.
			var imageUrl = _interactor.GetCurrentMilestoneImageUrl();
			_aceChallengeMilestoneProgressView.SetMilestoneProgressUrl(imageUrl);
		}
	}
}
