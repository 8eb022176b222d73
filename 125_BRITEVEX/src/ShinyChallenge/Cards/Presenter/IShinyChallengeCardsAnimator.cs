/*
 * Animates existing and new cards. Both calls can be cancelled and return Unit. New cards start
 * from an index and take the extra reward as text, plus a callback for the coins reward animation.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;

namespace BRITEVEX.ShinyChallenge.Cards.Presenter
{
    interface IShinyChallengeCardsAnimator
    {
        Task<Unit> ShowExistingCards(int existingCardsCount, int shinyCollectionCardsCount,
            CancellationToken stopToken);

        /// <summary>
        /// Because coinsRewardAnimation is a Func&lt;Task&gt;, the animator can await it when it
        /// calls it.
        /// </summary>
        Task<Unit> ShowNewCards(int startIndex, int cardsCount, string extraCardReward, Func<Task> coinsRewardAnimation,
            CancellationToken stopToken);
    }
}
