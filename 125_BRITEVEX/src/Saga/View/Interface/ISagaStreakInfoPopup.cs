/*
 * Streak info popup that adds reward nodes by index with their points, returning a bool, and sets
 * a star count.
 */
using Monosyne.Scene.V3;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Saga.View.Interface
{
    public interface ISagaStreakInfoPopup : IPresenterView
    {
        bool AddReward(int index, int points, AbstractNode node);

        void SetStarsAmount(int amount);
    }
}
