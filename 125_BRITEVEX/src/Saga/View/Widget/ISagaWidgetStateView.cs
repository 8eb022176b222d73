/*
 * Switches the widget between its default view and its progress view.
 */
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Saga.View.Widget
{
    public interface ISagaWidgetStateView : IPresenterView
    {
        void DefaultWidgetView();

        void ProgressWidgetView();
    }
}
