/*
 * Milestone win popup view producing Unit over a scene node: section toggles, cards count, coins
 * text, extra reward image URL, and a coin-animation node.
 */
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common.UI;

namespace BRITEVEX.ShinyChallenge.Winning.View
{
    public interface IShinyChallengeMilestoneWinView : IContentViewWithResult<Unit, AbstractNode>
    {
        void SetExtraRewardEnable(bool enable);
        void SetMilestoneCompleteEnable(bool enable);
        void SetCardsCollected(int cardsCount);
        void SetCoinsReward(string reward);
        void SetExtraRewardImage(string url);
        ContainerNode CoinsAnimationNode { get; }
    }
}
