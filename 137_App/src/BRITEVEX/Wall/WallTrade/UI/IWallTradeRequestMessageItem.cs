// A trade request post of the wall as its presenter sees it: title, texts, item, timer, the send button and the
// clan points prize.
using System;
using System.Collections.Generic;
using Monosyne;
using Monosyne.Components;
using Monosyne.Scene.V3;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Wall.WallTrade.UI
{
    public interface IWallTradeRequestMessageItem : IPresenterView
    {
        Size ViewItemSize { get; }
        event Action Disposing;
        event Action<float> FramePulsate;
        event Action SendButtonClicked;
        void SetSlotoCardsIconContainer(AbstractNode iconContainer);
        void SetCommonFeatureIconContainer(AbstractNode iconContainer);
        void ResetItem();
        void SetTimerText(string timer);
        bool EnableSendButton { set; }
        void HideTimer();
        void SendButtonExpired();
        void SetTitle(string tittle);
        void SetDescription(string description);
        void SetFailedDescription(string description);
        void SetItemName(string itemName);
        void HideTradeButton();
        void SetClanPointsPrize(long clanPointsAmount);
        IReadOnlyList<GameComponent> Views { get; }
        void Dispose();
    }
}
