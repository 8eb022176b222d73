/*
 * Show must go on popup view with a gems placeholder, give up and keep playing buttons, a keep
 * playing price setter and dynamic text. Unlike the oh no popup, it holds no layout rewards.
 */
using System;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Navigation;
using SF.Common.UI;
using BRITEVEX.ElevatorMiniGame.Game.BombScreen.Common.View;

namespace BRITEVEX.ElevatorMiniGame.Game.BombScreen.ShowMustGoOnScreen.View
{
    internal interface IElevatorMiniGameShowMustGoOnPopup : IContentViewWithResult<Unit, AbstractNode>, IContentView<AbstractNode>, ICancellable, IDisposable, IGemsHolderView
    {
        ButtonNode GiveUpButton { get; }
        ButtonNode KeepPlaying { get; }
        void SetKeepPlayingButtonPrice(string price);

        void SetDynamicText(string text);
    }
}
