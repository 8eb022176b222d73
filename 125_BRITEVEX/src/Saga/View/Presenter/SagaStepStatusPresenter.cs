/*
 * Shows a saga step's status and animates transitions between statuses. The first SetData call
 * sets a static look (locked for Locked or Visible, completed for Completed) and remembers the
 * model; every later call compares the new status with the remembered one and plays an unlock or
 * complete animation. For machine steps, reaching the points goal counts as Completed whatever the
 * model's own status says.
 */
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Saga.Enum;
using BRITEVEX.Saga.Model;
using BRITEVEX.Saga.View.Interface.Step;
using Core;

namespace BRITEVEX.Saga.View.Presenter
{
	public class SagaStepStatusPresenter : PresenterBase<ISagaStepStatusView>
	{
		/// <summary>
		/// SagaStepModel.Empty marks that no model has been applied yet, which routes the first
		/// SetData to the static branch.
		/// </summary>
		private SagaStepModel _previousModel = SagaStepModel.Empty;

		public SagaStepStatusPresenter(PresenterParameters parameters) : base(parameters)
		{
		}

		public void SetData(SagaStepModel stepModel)
		{
			if (_previousModel != SagaStepModel.Empty)
			{
				UpdateStepStatus(stepModel);
				return;
			}

			var status = GetStepStatus(stepModel);

			// Open and Unknown have no static look, yet the model is still stored below, so the
			// next call animates from that status.
			switch (status)
			{
				case SagaIslandStepStatus.Locked:
				case SagaIslandStepStatus.Visible:
					View.ShowLocked();
					break;
				case SagaIslandStepStatus.Completed:
					View.ShowCompleted();
					break;
			}

			_previousModel = stepModel;
		}

		private void UpdateStepStatus(SagaStepModel stepModel)
		{
			var newStatus = GetStepStatus(stepModel);
			var previousStatus = GetStepStatus(_previousModel);

			// Locked or Visible to Open plays the unlock animation; a direct Locked to Completed
			// jump plays neither animation.
			if (newStatus == SagaIslandStepStatus.Open && (previousStatus == SagaIslandStepStatus.Locked ||
														   previousStatus == SagaIslandStepStatus.Visible))
			{
				View.ShowUnlockedAnimation();
			}

			if (newStatus == SagaIslandStepStatus.Completed && previousStatus == SagaIslandStepStatus.Open)
			{
				View.ShowCompletedAnimation();
			}

			_previousModel = stepModel;
		}

		private SagaIslandStepStatus GetStepStatus(SagaStepModel stepModel)
		{
			// Example: a machine step at 5/5 points reads as Completed even if its Status is still
			// Open, which lets the complete animation play.
			if (stepModel.Type == SagaIslandStepType.Machine && stepModel.StepData.Points.Amount == stepModel.StepData.Points.Goal)
			{
				return SagaIslandStepStatus.Completed;
			}

			return stepModel.Status;
		}
	}
}
