/*
 * Widget model preset to the Auctions widget type with a MoreInfo click action.
 */
using BRITEVEX.Widgets.API;

namespace BRITEVEX.Auctions.View.Widget
{
	public class AuctionsWidgetModel : WidgetModelBase
	{
		public AuctionsWidgetModel() : base(WidgetType.Auctions, WidgetClickActionType.MoreInfo)
		{
		}
	}
}
