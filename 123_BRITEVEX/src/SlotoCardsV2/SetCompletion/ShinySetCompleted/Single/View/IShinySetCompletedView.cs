/*
 * Declares two view contracts. The first exposes a scene game and an extra rewards container. The
 * second is the main shiny set-completed view: it yields a result, can be cancelled, and is also a
 * shiny collect view. It re-declares CoinsTarget from that collect view, so one public property in
 * an implementer satisfies both.
 */
using System;
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common.Navigation;
using SF.Common.UI;
using BRITEVEX.SlotoCardsV2.SetCompletion.ShinySetCompleted.Common.Component.Collect.View;

namespace BRITEVEX.SlotoCardsV2.SetCompletion.ShinySetCompleted.Single.View
{
    internal interface IShinySetCompletedExtraRewardsView
    {
        Game SceneGame { get; }
        ContainerNode ExtraRewards { get; }
    }
    
    internal interface IShinySetCompletedView : IContentViewWithResult<Unit, AbstractNode>, ICancellable, IShinySetCompletedCollectView
    {
        event Action CollectClicked;
        event Action CloseClicked;

        ContainerNode LogoContainer { get; }
        ContainerNode CoinsTarget { get; }
        Game SceneGame { get; }
        bool IsDisposed { get; }

        void SetCoinsReward(string rewardAmount);
    }       
}
