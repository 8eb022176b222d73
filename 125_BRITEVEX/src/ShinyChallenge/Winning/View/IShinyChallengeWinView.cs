/*
 * Win popup view producing Unit over a scene node: coins text, a wild-card container toggle and
 * count, and a node hosting the coin animation.
 */
using JetBrains.Annotations;
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common.UI;

namespace BRITEVEX.ShinyChallenge.Winning.View
{
    [UsedImplicitly]
    public interface IShinyChallengeWinView : IContentViewWithResult<Unit, AbstractNode>
    {
        void SetCoinsReward(string reward);

        void SetActiveWildContainer(bool value);
        void SetWildCardsCount(int count);

        ContainerNode CoinsAnimationNode { get; }
    }
}
