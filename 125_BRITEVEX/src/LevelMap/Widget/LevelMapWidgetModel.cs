/*
 * Widget model fixing type LevelMap and click action Both for registration.
 */
using BRITEVEX.Widgets.API;

namespace BRITEVEX.LevelMap.Widget
{
    public class LevelMapWidgetModel : WidgetModelBase
    {
        public LevelMapWidgetModel() : base(WidgetType.LevelMap, WidgetClickActionType.Both)
        {
        }
    }
}
