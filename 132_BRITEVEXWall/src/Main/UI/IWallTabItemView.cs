/*
 * View for one wall tab: active and inactive names, a message counter that can be hidden, a click
 * event, and the scene node and the widget the hook ignores.
 */
using BRITEVEX.Presenters.Presenter;
using System;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace BRITEVEX.Wall.Main.UI
{
    public interface IWallTabItemView : IPresenterView
    {
        event Action TabClicked;
        void SetActiveTabName(string tabName);
        void SetTabInActiveName(string tabName);
        void SetCounter(int count);
        void HideMessageCounter();
        AbstractNode GetScene { get; }
        WidgetNode GetHookIgnoredObject { get; }
    }
}
