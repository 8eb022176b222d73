/*
 * Animates the cards grid in timed steps. ShowExistingCards reveals every slot from both ends
 * inward, showing a card for indices below the existing count and an empty holder for the rest.
 * ShowNewCards then plays the new-card animation one index at a time, optionally together with a
 * coins animation. Every step waits FadeInCardDelay milliseconds and checks the stop token, so
 * cancelling ends the loop at the next check without undoing what has already been shown.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using SF.Common.Time;
using BRITEVEX.ShinyChallenge.Cards.View;

namespace BRITEVEX.ShinyChallenge.Cards.Presenter
{
    internal class ShinyChallengeCardsAnimator : IShinyChallengeCardsAnimator
    {
        #region Private Const Fields

        private const int FadeInCardDelay = 200;

        #endregion

        #region Private Fields

        private readonly IShinyChallengeCardsView _cardsView;

        private readonly IDelayWrapper _delayWrapper;

        #endregion

        #region Constructor

        public ShinyChallengeCardsAnimator(
            IShinyChallengeCardsView cardsView,
            IDelayWrapper delayWrapper)
        {
            _cardsView = cardsView;
            _delayWrapper = delayWrapper;
        }

        #endregion

        #region Public Methods

        public async Task<Unit> ShowExistingCards(int existingCardsCount, int totalCardsCount, CancellationToken stopToken)
        {
            // Slots are revealed as pairs from the outside in. For 5 slots, median is 2 and there
            // are 3 steps: (4,0), (3,1), then only 2. For 4 slots, there are 2 steps: (3,0),
            // (2,1).
            int median = totalCardsCount / 2;
            int stepsCount = median + totalCardsCount % 2;

            for (int i = 0; i < stepsCount ; i++)
            {
                int leftCardIndex = i;
                int rightCardIndex = totalCardsCount - 1 - i;

                // ShowCard's task is not awaited, so both cards of a step animate together and
                // only the delay paces the steps.
                ShowCard(rightCardIndex, existingCardsCount);

                // Skips the left index on the middle step of an odd count, where it equals the
                // right index.
                if (leftCardIndex < median)
                {
                    ShowCard(leftCardIndex, existingCardsCount);
                }

                await _delayWrapper.Delay(FadeInCardDelay);

                if (stopToken.IsCancellationRequested)
                {
                    break;
                }
            }

            return Unit.Nothing;
        }

        public async Task<Unit> ShowNewCards(
            int startIndex,
            int cardsCount,
            string extraCardReward,
            System.Func<Task> coinsRewardAnimation,
            CancellationToken stopToken)
        {
            // A negative start index makes the call a no-op.
            if (startIndex < 0)
            {
                return Unit.Nothing;
            }

            for (int i = 0; i < cardsCount; i++)
            {
                int cardIndex = startIndex + i;
                // Indices run from startIndex to startIndex + cardsCount - 1, and every card gets
                // the same reward label.
                Task showNewCardAnimationTask = _cardsView.ShowNewCardAppearanceAnimation(cardIndex, extraCardReward);

                // The coins callback is invoked once per card and awaited together with that
                // card's animation.
                if (coinsRewardAnimation != null)
                {
                    await Task.WhenAll(showNewCardAnimationTask, coinsRewardAnimation());
                }
                else
                {
                    await showNewCardAnimationTask;
                }

                if (stopToken.IsCancellationRequested)
                {
                    break;
                }

                await _delayWrapper.Delay(FadeInCardDelay);

                if (stopToken.IsCancellationRequested)
                {
                    break;
                }
            }

            return Unit.Nothing;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Indices below existingCardsCount get the card animation; the others get the empty-holder
        /// animation.
        /// </summary>
        private Task ShowCard(int index, int existingCardsCount)
        {
            return index < existingCardsCount
                ? _cardsView.ShowCardAppearanceAnimation(index)
                : _cardsView.ShowEmptyCardHolderAnimation(index);
        }

        #endregion
    }
}
