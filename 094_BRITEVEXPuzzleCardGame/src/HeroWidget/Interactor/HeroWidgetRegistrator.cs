/*
 * Registers a hero widget view with a widget registrator and keeps both the registrator and the
 * new view data, so UnregisterWidget removes that same entry; HasRegisteredWidget is true between
 * the two calls.
 */
using BRITEVEX.PuzzleCardGame.HeroWidget.View;
using BRITEVEX.Widgets.API;

namespace BRITEVEX.PuzzleCardGame.HeroWidget.Interactor
{
    public class HeroWidgetRegistrator : IHeroWidgetRegistrator
    {
        public bool HasRegisteredWidget => _viewData != null;

        private HeroWidgetViewData _viewData;
        private IWidgetRegistrator _widgetRegistrator;

        public void RegisterWidget(IWidgetRegistrator widgetRegistrator, IHeroWidgetView view, WidgetType type)
        {
            _widgetRegistrator = widgetRegistrator;
            _viewData = new HeroWidgetViewData(type);
            widgetRegistrator.RegisterWidget((view as HeroWidgetView), _viewData);
        }

        public void UnregisterWidget()
        {
            _widgetRegistrator.UnregisterWidget(_viewData);
            _viewData = null;
        }
    }
}
