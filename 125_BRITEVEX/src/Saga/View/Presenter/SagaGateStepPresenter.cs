/*
 * Drives a gate step on a saga island. SetModel draws the step id, direction, point progress and
 * status without animation. UpdateModel compares the incoming model with the stored one to choose
 * which progress, ready or opening animations to play, and only then stores it. Point progress
 * always goes through one helper that sets or animates the bar and then switches the currency icon
 * between finished and in-progress. The button stays visible only for Open or Visible steps, and
 * this is reapplied after every set or update.
 */
namespace BRITEVEX.Saga.View.Presenter
{
	using System.Threading.Tasks;
	using Enum;
	using Island;
	using Model;
	using Presenters.Presenter;

	public class SagaGateStepPresenter : SagaIslandStepPresenter<SagaIslandGateView>
	{
		public SagaGateStepPresenter(PresenterParameters parameters) : base(parameters)
		{
		}

		public override void SetModel(SagaStepModel stepModel)
		{
			_stepModel = stepModel;
			View.SetStepId(_stepModel.StepId);
			View.SetDirection(stepModel.StepConfiguration.Direction);
			SetStarProgress();
			SetStepStatus();
		}

		public override void ConfigureStepStatusAndIndex()
		{
		}

		public override void ConfigureCustomization()
		{
			// Registers the two star graphics that can be downloaded and routes each stream to the
			// matching view customizer.
			_assetNames.Add("points");
			_assetNames.Add("pointsCompleted");
			_customGraphicAssetsHandlers["points"] = View.CustomizeStar;
			_customGraphicAssetsHandlers["pointsCompleted"] = View.CustomizeCompletedStar;
		}

		public override void SetStarProgress()
		{
			UpdateStarsProgressInternal(_stepModel.StepData.Points);
		}

		private void SetStepStatus()
		{
			switch (_stepModel.Status)
			{
				case SagaIslandStepStatus.Completed:
					View.HideProgress();
					View.SetOpenedState();
					break;
				case SagaIslandStepStatus.Open:
					// An open step that has already reached its currency maximum shows as ready to
					// open with a full star bar instead of closed.
					if (_stepModel.MaxCurrencyReached)
					{
						View.SetReadyToOpenState();
						View.SetStarProgressCompleted();
					}
					else
					{
						View.SetClosedState();
					}

					break;
				default:
					View.SetClosedState();
					break;
			}

			View.HideButton(_stepModel.Status != SagaIslandStepStatus.Open && _stepModel.Status != SagaIslandStepStatus.Visible);
		}

		public override async Task UpdateModel(SagaStepModel stepModel)
		{
			var statusChanged = _stepModel.Status != stepModel.Status;
			// Only an increase counts as a change, so an equal or lower amount skips the bar
			// animation.
			var pointsAmountChanged = stepModel.StepData.Points.Amount > _stepModel.StepData.Points.Amount;
			var maximumReached = stepModel.StepData.Points.Amount >= stepModel.StepData.Points.Goal;
	
			if(pointsAmountChanged)
			{
				await UpdateStarsProgressInternal(stepModel.StepData.Points, true);
			}

			// Plays when the step is open, at or above its goal, and something changed; for
			// example, with an amount of 8, a new amount of 10 and a goal of 10 on an open step,
			// the bar animates and then the ready animation plays.
			if (stepModel.Status == SagaIslandStepStatus.Open & maximumReached && (pointsAmountChanged | statusChanged))
			{
				await View.ShowReadyAnimation();
			}
			
			if (stepModel.Status == SagaIslandStepStatus.Completed & statusChanged)
			{
				View.HideProgress();
				await View.ShowOpeningAnimation();
			}

			// Stored after the animations, because the checks above must compare against the
			// previous model.
			_stepModel = stepModel;
			View.HideButton(_stepModel.Status != SagaIslandStepStatus.Open && _stepModel.Status != SagaIslandStepStatus.Visible);
		}

		private async Task UpdateStarsProgressInternal(SagaPointsModel points, bool animate = false)
		{
			if (animate)
			{
				await View.UpdateStarProgressWithAnimation(points.Amount);
			}
			else
			{
				View.SetStarProgress(points.Amount, points.Goal);
			}

			// The Goal > 0 check keeps a goal of 0 with an amount of 0 in the under-progress look.
			if (points.Amount >= points.Goal && points.Goal > 0)
			{
				View.ShowFinishedCurrency();
			}
			else
			{
				View.ShowUnderProgressCurrency();
			}
		}
	}
}
