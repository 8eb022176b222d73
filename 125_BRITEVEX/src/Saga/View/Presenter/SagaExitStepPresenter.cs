/*
 * Presents the island's exit step, whose view receives no model-driven changes: UpdateModel
 * finishes at once, and the star-progress, step-status, index and Hide hooks do nothing.
 */
namespace BRITEVEX.Saga.View.Presenter
{
	using System.Threading.Tasks;
	using Core.Utils;
	using Model;
	using Island;
	using Presenters.Presenter;

	public class SagaExitStepPresenter : SagaIslandStepPresenter<SagaIslandExitView>
	{
		public SagaExitStepPresenter(PresenterParameters parameters) : base(parameters)
		{
		}

		public override Task UpdateModel(SagaStepModel stepModel) { return TaskUtils.CompletedTask; }

		public void Hide()
		{
		}

		public override void SetStarProgress()
		{
		}

		public override void ConfigureStepStatusAndIndex()
		{
		}
	}
}
