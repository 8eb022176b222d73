/*
 * Widget timer view that sets the timer text, shows or hides the timer, and exposes a texts
 * container.
 */
using Monosyne.Scene.V3;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Saga.View.Widget
{
    public interface ISagaWidgetTimerView : IPresenterView
    {
        void SetTimer(string txt);

        void ShowTimer();

        void HideTimer();

        ContainerNode Texts { get; }
    }
}
