/*
 * Widget logo view that exposes a holder for dynamic content and can hide the default logo.
 */
using Monosyne.Scene.V3;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Saga.View.Widget
{
    public interface ISagaWidgetDynamicLogo : IPresenterView
    {
        ContainerNode DynamicHolder { get; }

        void HideDefaultLogo();
    }
}
