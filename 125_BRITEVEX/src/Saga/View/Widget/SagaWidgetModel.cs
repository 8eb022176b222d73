/*
 * Widget model fixed to the Saga widget type; only the click action varies.
 */
namespace BRITEVEX.Saga.View.Widget
{
	using BRITEVEX.Widgets.API;

	public class SagaWidgetModel : WidgetModelBase
	{
		public SagaWidgetModel(WidgetClickActionType clickActionType) : base(WidgetType.Saga, clickActionType)
		{
		}
	}
}
