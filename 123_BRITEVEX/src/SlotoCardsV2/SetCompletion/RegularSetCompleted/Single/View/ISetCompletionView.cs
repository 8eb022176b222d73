/*
 * Regular set-completed view that yields a result and can be cancelled. It raises collect and
 * close events and switches between coins-only and extra-rewards layouts. It takes coin reward
 * text and exposes logo, coins target and extra rewards containers, a checkbox and its scene game.
 * Callers can check the IsDisposed flag before touching the view.
 */
using SF.Common.UI.ModelView;
using System;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Navigation;
using SF.Common.UI;

namespace BRITEVEX.SlotoCardsV2.SetCompletion.RegularSetCompleted.Single.View
{
    internal interface ISetCompletionView : IContentViewWithResult<Unit, AbstractNode>, ICancellable
    {
        event Action CollectClicked;
        event Action CloseClicked;

        void ShowCoinsOnly();
        void ShowExtraRewards();
        void SetCoinsReward(string rewardAmount);

        Game SceneGame { get; }
        ContainerNode LogoContainer { get; }
        ContainerNode CoinsTarget { get; }
        CheckBoxNode CheckBox { get; }
        ContainerNode ExtraRewards { get; }
        bool IsDisposed { get; }
    }      
}
