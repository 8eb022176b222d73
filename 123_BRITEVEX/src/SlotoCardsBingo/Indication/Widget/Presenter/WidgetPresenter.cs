/*
 * Root presenter of the in-game bingo widget. It adds the indication presenter as a child and
 * passes itself as that child's IVisibleWidget. ShowWidget and HideWidget register and unregister
 * it through the widget listener, and _widgetShown keeps each call from repeating. The listener
 * calls Register and Unregister to hand the view and model to the widget registrator.
 */
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsBingo.Indication.Common.View;
using BRITEVEX.SlotoCardsBingo.Indication.Widget.ExternalListeners;
using BRITEVEX.SlotoCardsBingo.Indication.Widget.View;
using BRITEVEX.Viper;
using BRITEVEX.Widgets.API;

namespace BRITEVEX.SlotoCardsBingo.Indication.Widget.Presenter
{
    public class WidgetPresenter : PresenterBase, IBingoWidget, IVisibleWidget
    {
        private readonly IWidgetListener _widgetListener;
        private readonly BingoWidgetView _widgetView;
        private readonly BingoWidgetModelView _widgetModel;

        private bool _widgetShown;
        private BingoWidgetIndicationPresenter _widgetIndicationPresenter;

        public WidgetPresenter(IWidgetListener widgetListener, BingoWidgetView widgetView,
            BingoWidgetModelView widgetModel)
        {
            _widgetListener = widgetListener;
            _widgetView = widgetView;
            _widgetModel = widgetModel;
        }

        public void Register(IWidgetRegistrator registrator) =>
            registrator.RegisterWidget(_widgetView, _widgetModel);

        public void Unregister(IWidgetRegistrator registrator) => registrator.UnregisterWidget(_widgetModel);

        protected override Task OnInitialize()
        {
            // The child receives this presenter as its IVisibleWidget.
            AddChild<BingoWidgetIndicationPresenter, IBingoIndicationView, IVisibleWidget>(_widgetView, this);

            return Task.CompletedTask;
        }

        protected override void OnDispose()
        {
            // This unregisters even when the widget is hidden, which also removes any queued
            // entry.
            _widgetListener.UnregisterWidget(this);
        }

        public void ShowWidget()
        {
            // Without this guard a second show would queue the same widget again, and the
            // listener's dictionary would throw.
            if (_widgetShown)
            {
                return;
            }

            _widgetShown = true;
            // An empty callback is enough, since nothing happens after registration.
            _widgetListener.RegisterWidget(this, () => { });
        }

        public void HideWidget()
        {
            if (!_widgetShown)
            {
                return;
            }

            _widgetShown = false;
            _widgetListener.UnregisterWidget(this);
        }
    }
}
