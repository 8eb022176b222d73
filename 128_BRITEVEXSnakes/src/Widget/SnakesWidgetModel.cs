/*
 * Describes the snakes widget: its widget type and a click action that opens the left panel.
 */
using BRITEVEX.Widgets.API;

namespace BRITEVEX.Snakes.Widget
{
    public class SnakesWidgetModel : WidgetModelBase
    {
        public SnakesWidgetModel() : base(WidgetType.Snakes, WidgetClickActionType.LeftPanelOpening)
        {
        }
    }
}
