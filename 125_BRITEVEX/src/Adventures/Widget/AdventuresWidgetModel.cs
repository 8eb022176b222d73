/*
 * Widget model carrying the mission's finish time, typed as the Adventure widget with the given
 * click action.
 */
using System;
using BRITEVEX.Widgets.API;

namespace BRITEVEX.Adventures.Widget
{
  public class AdventuresWidgetModel : WidgetModelBase
  {
    public readonly DateTime FinishTime;

    public AdventuresWidgetModel(DateTime finishTime, WidgetClickActionType actionType) : base(WidgetType.Adventure, actionType)
    {
      FinishTime = finishTime;
    }
  }
}
