/*
 * Streak reward popup that exposes only a container for the reward icons.
 */
using Monosyne.Scene.V3;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Saga.View.Popup
{
    public interface ISagaStreakCollectRewardPopup : IPresenterView
    {
        ContainerNode RewardIconsContainer { get; }
    }
}
