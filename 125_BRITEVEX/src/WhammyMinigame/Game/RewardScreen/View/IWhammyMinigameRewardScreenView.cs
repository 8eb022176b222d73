using System;
using SF.Common.Navigation;
using SF.Common.UI;
using Monosyne;
using Monosyne.Scene.V3;
using BRITEVEX.WhammyMinigame.Game.MainScreen.View;

namespace BRITEVEX.WhammyMinigame.Game.RewardScreen.View
{
    /// <summary>
    /// Represents reward screen view.
    /// </summary>
    public interface IWhammyMinigameRewardScreenView : IContentViewWithResult<Unit, AbstractNode>
    {
        #region Events

        /// <summary>
        /// Collect button clicked.
        /// </summary>
        event Action CollectClicked;

        #endregion

        /// <summary>
        /// Coins target node.
        /// </summary>
        ContainerNode CoinsTarget { get; }

        /// <summary>
        /// Closes view.
        /// </summary>
        void CloseView();

        /// <summary>
        /// Setups the reward.
        /// </summary>
        /// <param name="rewardView">Reward view.</param>
        void SetupReward(WhammyMinigameMainScreenItemView rewardView);
    }
}
