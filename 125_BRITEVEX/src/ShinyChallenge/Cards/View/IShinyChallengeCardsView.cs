/*
 * Cards view that sets itself up asynchronously from card view data and a required card count,
 * with cancellation. It plays appearance animations by index for new cards, existing cards and
 * empty holders, resets the holders, and exposes the container for the coin reward.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Scene.V3;
using BRITEVEX.ShinyChallenge.Common.View;

namespace BRITEVEX.ShinyChallenge.Cards.View
{
    interface IShinyChallengeCardsView
    {
        ContainerNode CoinRewardContainerNode { get; }

        Task<Unit> InitializeCardsView(ShinyChallengeCardViewData[] cardViewDatas, int requiredCardsCount,
            CancellationToken token);

        void ResetCardHolders();

        /// <summary>
        /// Of the three animations, only the one for a new card takes the extra reward text.
        /// </summary>
        Task ShowNewCardAppearanceAnimation(int index, string extraCardReward);

        Task ShowCardAppearanceAnimation(int index);

        Task ShowEmptyCardHolderAnimation(int index);
    }
}
