/*
 * Widget model that fixes the widget type to SlotoCardsBingo and sets no click action.
 */
namespace BRITEVEX.SlotoCardsBingo.Indication.Widget.View
{
    using BRITEVEX.Widgets.API;

    public class BingoWidgetModelView : WidgetModelBase
    {
        public BingoWidgetModelView() : base(WidgetType.SlotoCardsBingo, WidgetClickActionType.None)
        {
        }
    }
}
