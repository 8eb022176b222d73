/*
 * Registration pairs a registrator, a view and a widget type, and HasRegisteredWidget reports the
 * state. UnregisterWidget takes no arguments, so it acts on whatever registration the
 * implementation holds.
 */
using BRITEVEX.PuzzleCardGame.HeroWidget.View;
using BRITEVEX.Widgets.API;

namespace BRITEVEX.PuzzleCardGame.HeroWidget.Interactor
{
    public interface IHeroWidgetRegistrator
    {
        bool HasRegisteredWidget { get; }
        void RegisterWidget(IWidgetRegistrator registrator, IHeroWidgetView view, WidgetType type);
        void UnregisterWidget();
    }
}
