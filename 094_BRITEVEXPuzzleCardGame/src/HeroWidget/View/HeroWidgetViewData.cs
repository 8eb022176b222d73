/*
 * Widget model carrying only the WidgetType, passed straight to WidgetModelBase.
 */
using BRITEVEX.Widgets.API;

namespace BRITEVEX.PuzzleCardGame.HeroWidget.View
{
    public class HeroWidgetViewData : WidgetModelBase
    {
        public HeroWidgetViewData(WidgetType type) : base(type)
        { }
    }
}
