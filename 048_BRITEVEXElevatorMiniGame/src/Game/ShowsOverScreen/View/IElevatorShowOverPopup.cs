/*
 * Declares four show-over popup variants and the show-over popup contract: a collect event, reward
 * and description setters, a coins target and close-button disabling.
 */
using System;
using Monosyne;
using Monosyne.Scene.V3;
using BRITEVEX.ElevatorMiniGame.Game.Rewards.View;
using SF.Common.Navigation;
using SF.Common.UI;

namespace BRITEVEX.ElevatorMiniGame.Game.ShowsOverScreen.View
{
    internal enum ElevatorShowOverPopups
    {
        Applause,
        ShowOver,
        ButtonOverPopup,
        BallsOverPopup,
    }

    /// <summary>
    /// Inherits Placeholder from ILayoutRewardsComponentHolder, so a rewards layout component can
    /// be placed into this popup.
    /// </summary>
    internal interface IElevatorShowOverPopup : IContentViewWithResult<Unit, AbstractNode>, IContentView<AbstractNode>, ICancellable, IDisposable, ILayoutRewardsComponentHolder
    {
        event Action CollectClicked;

        void AddRewards(AbstractNode node);
        void SetDescription(string txt);

        ContainerNode CoinsTarget { get; }
        void DisableCloseBtn();
    }
}
