/*
 * Drives the cards area of the challenge screen. OnInitialize builds one view entry per collected
 * card id and initializes the view with the target count. It then waits ShowCardsDelay
 * milliseconds and runs ShowCards. ShowCards splits the new cards into those that fill the target
 * and those beyond it. It animates the old cards and empty holders first, then the target-filling
 * new cards, and last the extra cards with a "+reward" label and a coins fly animation. Each step
 * in these chains is given DisposeToken, and disposal resets the card holders.
 */
using SF.Common.Time;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.CoinsFlyAnimation.Api.Command;
using BRITEVEX.CoinsFlyAnimation.Api.Settings;
using BRITEVEX.ShinyChallenge.Common.View;
using System;
using BRITEVEX.ShinyChallenge.Cards.Interactor;
using BRITEVEX.ShinyChallenge.Cards.View;
using BRITEVEX.Viper;
using System.Linq;
using System.Threading.Tasks;
using Core.Utils;
using Monosyne;
using SF.Common;
using SF.Common.Utils;
using BRITEVEX.SlotoCardsV2.API.Card;
using BRITEVEX.TextValueFormatter.Contracts;
using BRITEVEX.TextValueFormatter.Implementation;

namespace BRITEVEX.ShinyChallenge.Cards.Presenter
{
    internal class ShinyChallengeCardsPresenter : PresenterBase
    {
        #region Private Const Fields

        private const int ShowCardsDelay = 1000;

        #endregion

        #region Private Fields

        private readonly IShinyChallengeCardsView _cardsView;

        private readonly IShinyChallengeCardsInteractor _interactor;

        private readonly IExternalCardViewManager _externalCardViewManager;

        private readonly IShinyChallengeCardsAnimator _shinyChallengeCardsAnimator;

        private readonly IDelayWrapper _delayWrapper;

        private readonly ICommandFactory _commandFactory;

        private readonly IValueFormatter _valueFormatter;

        #endregion

        #region Constructor

        public ShinyChallengeCardsPresenter(IShinyChallengeCardsView cardsView,
            IShinyChallengeCardsInteractor interactor,
            IExternalCardViewManager externalCardViewManager,
            IShinyChallengeCardsAnimator shinyChallengeCardsAnimator,
            IDelayWrapper delayWrapper,
            ICommandFactory commandFactory)
        {
            _cardsView = cardsView;
            _interactor = interactor;
            _externalCardViewManager = externalCardViewManager;
            _shinyChallengeCardsAnimator = shinyChallengeCardsAnimator;
            _delayWrapper = delayWrapper;
            _commandFactory = commandFactory;

            // The formatter is created here rather than injected.
            _valueFormatter = new CommaSeparatedRangeFormatter();
        }

        #endregion

        #region Overriden Members

        protected override async Task OnInitialize()
        {
            int[] cardsIds = _interactor.GetShinyChallengeCardsIds();

            ShinyChallengeCardViewData[] cardViewDatas = cardsIds.Select(CreateCardViewData).ToArray();

            // OnInitialize's task covers the whole chain, so anything that observes this
            // presenter's initialization sees it finish only after the card animations.
            await Observable.FromAsync(() => _cardsView.InitializeCardsView(cardViewDatas, _interactor.GetShinyCollectionCardsCount(), DisposeToken))
                .Then(() => _delayWrapper.Delay(ShowCardsDelay), DisposeToken)
                .Then(ShowCards, DisposeToken);
        }

        protected override void OnDispose()
        {
            _cardsView.ResetCardHolders();
        }

        #endregion

        #region Private Methods

        private ShinyChallengeCardViewData CreateCardViewData(int cardId)
        {
            // Each card gets its own indicated card view, set up as Owned for its card id.
            IExternalCardView indicatedCardView = _externalCardViewManager.CreateIndicatedCardView();
            _externalCardViewManager.SetupIndicatedCardView(indicatedCardView, cardId, ExternalCardAvailability.Owned,
                false);

            return new ShinyChallengeCardViewData(cardId, indicatedCardView);
        }

        private Task<Unit> ShowCards()
        {
            int cardsCount = _interactor.GetCardsCount();
            int shinyCollectionCardsCount = _interactor.GetShinyCollectionCardsCount();
            int newCardsCount = _interactor.GetNewCardsCount();
            // Counts the collected cards beyond the target. Example: 12 cards with a target of 10
            // gives 2, and 8 cards with a target of 10 gives 0.
            int totalNewCardsCount = Math.Max(cardsCount - shinyCollectionCardsCount, 0);

            // The extra new cards are the new cards that fall beyond the target, capped by the
            // new-card count. Example: 12 cards, target 10, 3 new gives extra 2, challenge 1 and
            // old 9. With 1 new card it gives extra 1 and challenge 0.
            int extraNewCardsCount = totalNewCardsCount > 0
                ? newCardsCount >= totalNewCardsCount ? totalNewCardsCount : newCardsCount
                : 0;
            int challengeNewCardsCount = newCardsCount - extraNewCardsCount;
            int oldCardsCount = cardsCount - newCardsCount;

            double extraCardRewardRawValue = _interactor.GetExtraCardReward();
            // An insignificant reward gives an empty label, so extra cards animate without a "+"
            // value.
            string extraReward = !extraCardRewardRawValue.IsInsignificant()
                ? "+" + _valueFormatter.Format(extraCardRewardRawValue)
                : string.Empty;

            // Example with 12 cards, target 10 and 3 new: slots 0..8 show cards and slots 9..11
            // show holders. Slot 9 then plays as a challenge card, and slots 10..11 play as extra
            // cards with the coins animation.
            return _shinyChallengeCardsAnimator.ShowExistingCards(oldCardsCount, System.Math.Max(cardsCount, shinyCollectionCardsCount), DisposeToken)
                .Then(() => _shinyChallengeCardsAnimator.ShowNewCards(oldCardsCount, challengeNewCardsCount, string.Empty, null, DisposeToken), DisposeToken)
                .Then(() =>
                {
                    if (extraNewCardsCount > 0)
                    {
                        // Extra cards start immediately after the challenge new cards.
                        oldCardsCount += challengeNewCardsCount;
                        return _shinyChallengeCardsAnimator.ShowNewCards(oldCardsCount, extraNewCardsCount, extraReward, ExecuteShowCoinsCommand, DisposeToken);
                    }

                    return System.Threading.Tasks.Task.FromResult(Unit.Nothing);
                }, DisposeToken);
        }

        /// <summary>
        /// Re-reads the reward. When it is insignificant, this completes without running the coins
        /// command, so the extra-card loop only animates the cards.
        /// </summary>
        private Task<Unit> ExecuteShowCoinsCommand()
        {
            if (_interactor.GetExtraCardReward().IsInsignificant())
            {
                return System.Threading.Tasks.Task.FromResult(Monosyne.Unit.Nothing);
            }

            double amount = _interactor.GetExtraCardReward();
            return _commandFactory.Get<IShowCoinsFlyFixedAnimationCommand>().Execute(
                new CoinsFlyFixedAnimationParameters(_cardsView.CoinRewardContainerNode, amount,
                    0));
        }
        #endregion
    }
}
