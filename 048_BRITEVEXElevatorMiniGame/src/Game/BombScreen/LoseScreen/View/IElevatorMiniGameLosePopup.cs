/*
 * Lose popup view returning Unit that is cancellable and disposable, holds layout rewards, and
 * exposes dynamic image containers, its scene game and an awaitable start animation.
 */
using System;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common.Navigation;
using SF.Common.UI;
using BRITEVEX.ElevatorMiniGame.Game.Rewards.View;

namespace BRITEVEX.ElevatorMiniGame.Game.BombScreen.LoseScreen.View
{
    internal interface IElevatorMiniGameLosePopup : IContentViewWithResult<Unit, AbstractNode>, IContentView<AbstractNode>, ICancellable, IDisposable, ILayoutRewardsComponentHolder
    {
        ContainerNode[] DynamicImagesContainers { get; }

        Monosyne.Game SceneGame { get; }

        Task<Unit> StartAnimation();
    }
}
