/*
 * View contract exposing the container that holds the reward's dynamic stamps.
 */
using Monosyne.Scene.V3;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.StampCards.View.Reward.Interfaces
{
    public interface IStampRewardDynamicStamps : IPresenterView
    {
        ContainerNode StampsContainer
        {
            get;
        }
    }
}
