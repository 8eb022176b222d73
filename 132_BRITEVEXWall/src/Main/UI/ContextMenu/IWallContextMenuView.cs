/*
 * View for the wall context menu: a copy button event, showing and hiding the panel, and a button
 * the touch hook ignores.
 */
using BRITEVEX.Presenters.Presenter;
using System;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace BRITEVEX.Wall.Main.UI.ContextMenu
{
    public interface IWallContextMenuView : IPresenterView
    {
        event Action CopyButtonClicked;
        ButtonNode TouchHookIgnoredElement { get; }
        void ShowPanel();
        void HidePanel();
    }
}
