/*
 * Presents a prize step on a saga island. Each SetModel or UpdateModel applies the base model and
 * then sets visibility from the step status: the prize is hidden when Completed or Unknown unless
 * the settings use the islands-only flow, and the open button shows only for an Open step. Star
 * progress and status/index configuration are no-ops for prize steps.
 */
using System.Threading.Tasks;
using Core.Utils;
using SF.Common.Utils;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Saga.Enum;
using BRITEVEX.Saga.Model;
using BRITEVEX.Saga.Settings;
using BRITEVEX.Saga.View.Island;

namespace BRITEVEX.Saga.View.Presenter
{
	public class SagaPrizeStepPresenter : SagaIslandStepPresenter<SagaIslandPrizeView>
	{
		private readonly ISagaSettings _sagaSettings;

		public SagaPrizeStepPresenter(PresenterParameters parameters, ISagaSettings sagaSettings) : base(parameters)
		{
			_sagaSettings = sagaSettings;
		}

		public override void SetModel(SagaStepModel stepModel)
		{
			base.SetModel(stepModel);
			// In the islands-only flow View.Hidden is not touched here, so it keeps whatever value
			// it already had.
			if (!_sagaSettings.IsOnlyIslandsFlow)
			{
				HideIfCollected();
			}
			SetOpenButtonVisibility();
		}

		private void HideIfCollected()
		{
			View.Hidden = _stepModel.Status == SagaIslandStepStatus.Completed ||
						  _stepModel.Status == SagaIslandStepStatus.Unknown;
		}

		private void SetOpenButtonVisibility()
		{
			View.SetOpenButtonVisibility(_stepModel.Status == SagaIslandStepStatus.Open);
		}

		public override Task UpdateModel(SagaStepModel stepModel)
		{
			// Updates run the same synchronous path as SetModel and return an already completed
			// task.
			SetModel(stepModel);
			return TaskUtils.CompletedTask;
		}

		public override void SetStarProgress()
		{
		}

		public override void ConfigureStepStatusAndIndex()
		{
		}
	}
}
