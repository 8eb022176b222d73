/*
 * Passes WidgetType.CE_XHunt and a custom click action to its base; XHuntChaseUpdate stays empty.
 */
using BRITEVEX.Widgets.API;

namespace BRITEVEX.XHunt.Widget.Model
{
	public class XHuntChaseUpdate
	{
	}

	public class XHuntWidgetModel : WidgetModelBase
	{
		public XHuntWidgetModel()
			: base(WidgetType.CE_XHunt, WidgetClickActionType.Custom)
		{
		}
	}
}
