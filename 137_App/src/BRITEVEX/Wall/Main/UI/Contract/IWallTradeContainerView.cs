// The clan wall popup's trade container as its presenter sees it: the ask button, the container of features to ask
// for, and the nodes a tap may hit without closing it.
using System;
using Monosyne.Scene.V3;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Wall.Main.UI.Contract
{
    public interface IWallTradeContainerView : IPresenterView
    {
        void EnableTradeButton();
        void HideTradeContainer();
        void ShowTradeContainer();
        event Action TradeBtnClicked;
        ContainerNode TradeButtonImageHolder { get; }
        ContainerNode TradeContainer { get; }
        AbstractNode[] TradeContainerHookIgnoredObjects { get; }
    }
}
