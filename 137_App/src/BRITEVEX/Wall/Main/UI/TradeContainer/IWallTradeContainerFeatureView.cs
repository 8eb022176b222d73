// A feature's button in the wall's trade container as its presenter sees it: image, title, ask timer, and taps.
using System;
using System.Collections.Generic;
using Monosyne;
using Monosyne.Components;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Wall.Main.UI.TradeContainer
{
    public interface IWallTradeContainerFeatureView : IPresenterView
    {
        void DisableIcon();
        void EnableIcon();
        event Action FeatureClicked;
        IFramePulse GetFramePulse { get; }
        void HideTimer();
        void ShowTimer();
        void UpdateImageUrl(string url);
        void UpdateTimerText(string text);
        void UpdateTitle(string tittleText);
        Size ViewItemSize { get; }
        bool IsDisposed { get; }
        IReadOnlyList<GameComponent> Views { get; }
        void Dispose();
    }
}
