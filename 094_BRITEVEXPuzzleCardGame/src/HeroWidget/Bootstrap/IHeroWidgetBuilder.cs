/*
 * Builds a PresentationRoot from a widget registrator, a view context and a widget type.
 */
using SF.Common.UI;
using BRITEVEX.Viper;
using BRITEVEX.Widgets.API;

namespace BRITEVEX.PuzzleCardGame.HeroWidget.Bootstrap
{
    public interface IHeroWidgetBuilder
    {
        PresentationRoot Build(IWidgetRegistrator widgetRegistrator, IViewContext viewContext, WidgetType widgetType);
    }
}
