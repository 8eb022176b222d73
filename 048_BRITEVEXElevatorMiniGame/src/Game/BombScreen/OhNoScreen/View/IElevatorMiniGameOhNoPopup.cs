/*
 * Oh no popup view. Besides the gems placeholder and layout rewards, it exposes give up and keep
 * playing buttons and a separate first-time keep playing button. It also has a keep playing price
 * setter, a dynamic image placeholder, its scene game and a first-time mode switch.
 */
using System;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Navigation;
using SF.Common.UI;
using BRITEVEX.ElevatorMiniGame.Game.BombScreen.Common.View;
using BRITEVEX.ElevatorMiniGame.Game.Rewards.View;

namespace BRITEVEX.ElevatorMiniGame.Game.BombScreen.OhNoScreen.View
{
    internal interface IElevatorMiniGameOhNoPopup : IContentViewWithResult<Unit, AbstractNode>, IContentView<AbstractNode>, ICancellable, IDisposable, IGemsHolderView, ILayoutRewardsComponentHolder
    {
        ButtonNode GiveUpButton { get; }
        ButtonNode KeepPlaying { get; }
        ButtonNode KeepPlayingFirstTimeButton { get; }

        void SetKeepPlayingButtonPrice(string price);

        ContainerNode DynamicImagePlaceholder { get; }

        Monosyne.Game SceneGame { get; }

        void SetFirstTimeMode(bool firstTime);
    }
}
