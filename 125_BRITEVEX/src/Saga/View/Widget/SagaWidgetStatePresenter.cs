/*
 * Switches the widget's scene state machine to its progress look for WidgetFlow.Progress and to
 * its default look for every other flow.
 */
namespace BRITEVEX.Saga.View.Widget
{
	using Presenters.Presenter;
	using BRITEVEX.Widgets.API;

	public class SagaWidgetStatePresenter : PresenterBase<ISagaWidgetStateView>
	{
		public SagaWidgetStatePresenter(PresenterParameters parameters) : base(parameters)
		{
		}


		public void SetState(WidgetFlow flow)
		{
			if (flow == WidgetFlow.Progress)
			{
				View.ProgressWidgetView();
			}
			else
			{
				View.DefaultWidgetView();
			}
		}
	}
}
