/*
 * Widget model for the doors feature that carries the game's finish time, which the view uses for
 * its countdown.
 */
using System;
using BRITEVEX.Widgets.API;

namespace BRITEVEX.DoorsGame.Widget
{
	public class DoorsGameWidgetModel : WidgetModelBase
	{
		public readonly DateTime FinishTime;

		public DoorsGameWidgetModel(DateTime finishTime)
			: base(WidgetType.DOORS_FEATURE, WidgetClickActionType.CONFIG)
		{
			FinishTime = finishTime;
		}
	}
}
