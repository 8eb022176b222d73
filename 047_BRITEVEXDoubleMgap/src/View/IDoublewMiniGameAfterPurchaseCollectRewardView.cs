/*
 * Contract for the reward collection screen. It reports clicks, counting start and disposal as
 * events, sets the reward, toggles the button and exposes the coins node.
 */
using System;
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common.Navigation;
using SF.Common.UI;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.DoubleMgap.View
{
    public interface IDoublewMiniGameAfterPurchaseCollectRewardView : IContentViewWithResult<Unit, AbstractNode>, IPresenterView, IDisposable
    {
        event Action CollectClicked;
        event Action StartCounting;
        event Action Disposing;
        void SetReward(double finalReward);
        void ToggleBtn(bool enabled);
        void Subscribe();
        ContainerNode CoinsNode { get; }
    }
}
