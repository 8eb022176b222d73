/*
 * Bundles the won item's rewards, a ready-built view for that item and an optional view context.
 * The main screen fills it when play starts and passes it to the reward screen on stop.
 */
using SF.Common.UI;
using BRITEVEX.WhammyMinigame.Game.MainScreen.View;
using BRITEVEX.WhammyMinigame.Game.Service.Model;

namespace BRITEVEX.WhammyMinigame.Game.Common
{
    public class WhammyMinigameRewardParameters
    {
        public WhammyMinigameRewardsModel Rewards { get; }
        public WhammyMinigameMainScreenItemView RewardView { get; }
        public IViewContext ViewContext { get; }

        public WhammyMinigameRewardParameters(WhammyMinigameRewardsModel rewards, WhammyMinigameMainScreenItemView rewardView, IViewContext viewContext = null)
        {
            Rewards = rewards;
            RewardView = rewardView;
            ViewContext = viewContext;
        }
    }
}
