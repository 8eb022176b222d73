/*
 * View for the paste button: show, hide, a click event, a touch area that opens it, and a node the
 * paste hook ignores.
 */
using BRITEVEX.Presenters.Presenter;
using System;
using Monosyne.Scene.V3.Widgets;

namespace BRITEVEX.Wall.Main.UI.Contract
{
    public interface IWallPasteLogicView : IPresenterView
    {
        event Action PasteButtonClicked;
        void ShowPasteButton();
        void HidePasteButton();
        WidgetNode TouchAreaToOpenPasteButton { get; }
        WidgetNode PasteHookIgnoredObject { get; }
    }
}
