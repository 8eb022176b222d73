/*
 * Panel view that adds an array of progress item presenters, reports whether it is visible, and
 * raises tooltip-toggle and panel-shown events.
 */
using System;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Saga.View.Panel
{
    public interface ISagaPanelView : IPresenterView
    {
        event Action ToggleTooltips;
        event Action PanelShown;

        void AddProgressViews(SagaPanelProgressItemPresenter[] progressPresenters);

        bool Visible { get; }
    }
}
