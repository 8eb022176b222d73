// The clan wall popup's sticker panel as its presenter sees it: the button, the panel and the nodes a tap may hit
// without closing it.
using System;
using Monosyne.Scene.V3;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Wall.Main.UI.Contract
{
    public interface IWallStickersView : IPresenterView
    {
        void EnableStickersButton();
        void HideStickersPanel();
        bool IsStickersOpened { get; }
        void ShowStickersPanel();
        event Action StickersBtnClicked;
        ContainerNode StickersContainer { get; }
        AbstractNode[] StickersHookIgnoredObjects { get; }
    }
}
