/*
 * Fills the jackpot popup from the dash-points state. It picks the popup variant from the highest
 * reached milestone and the bar's target from the next milestone. When a button starts the
 * closing, it runs the closing animation and then closes the popup with that result.
 */
using System.Linq;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Saga.Enum;
using BRITEVEX.DashPoints.API.Model;
using BRITEVEX.Saga.Model;

namespace BRITEVEX.Saga.View.Popup.CollectJackpotPopup
{
	public class SagaCollectJackpotPopupPresenter : PresenterBase<ISagaCollectJackpotPopup>
	{
		private const string StarsTextTemplate = "{0}/{1}";
		private long _pointsNeededToNextReward;
		private int _currentPoints;

		public SagaCollectJackpotPopupPresenter(PresenterParameters parameters) : base(parameters) {
			View.StartClosing += OnStartClosing;
		}
		
		public void SetPopupCorrectStates(DashPointsStateModel dashPointsStateModel)
		{
			_currentPoints = dashPointsStateModel.CurrentPoints;
			
			// The reached milestone with the largest PointsNeeded decides the type; if none is
			// reached, Empty's type is used.
			var jackpotType = dashPointsStateModel.ProgressiveMilestones
									   .OrderBy(m => m.PointsNeeded)
									   .Where(m => m.IsReached)
									   .LastOrDefault()?
									   .GetJackpotType() ?? DashPointsProgressiveMilestoneModel.Empty.GetJackpotType();
			// Milestones listed as 100, 250, 500 with 120 points give 250, the text "120/250" and
			// a fill of 0.48. First throws if no milestone exceeds the current points.
			_pointsNeededToNextReward = dashPointsStateModel.ProgressiveMilestones
															.First(p => p.PointsNeeded > dashPointsStateModel.CurrentPoints)
															.PointsNeeded;
			// Any other jackpot type leaves the popup unchanged.
			switch (jackpotType)
			{
				case SagaJackpotType.Minor:
					SetProgressbarData();
					View.SetMinorJpPopup();
					break;
				case SagaJackpotType.Major:
					SetProgressbarData();
					View.SetMajorJpPopup();
					break;
			}
		}

		private void SetProgressbarData()
		{
			var progressText = string.Format(StarsTextTemplate, _currentPoints, _pointsNeededToNextReward);
			// The float cast avoids integer division, which would give 0 below the target.
			var progressFillPercent = (float) _currentPoints / _pointsNeededToNextReward;
			
			View.SetProgressbarPoints(progressText, progressFillPercent);
		}

		private async void OnStartClosing(SagaPopupResult result)
		{
			await View.ShowClosingAnimation();
			View.ClosePopup(result);
		}

		protected override void OnViewDispose()
		{
			View.StartClosing -= OnStartClosing;
			
			base.OnViewDispose();
		}
	}
}
