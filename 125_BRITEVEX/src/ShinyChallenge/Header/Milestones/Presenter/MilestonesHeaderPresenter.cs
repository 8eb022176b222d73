/*
 * Builds the milestones header of the challenge screen. On initialize it attaches the header
 * view's node to the challenge view, adds one item view per milestone unless the challenge is
 * complete, and then switches the header to its completed or active look. Each item's look comes
 * from GetMilestoneViewState, which weighs whether the milestone is achieved and which kinds of
 * reward it holds. That state then decides whether the item gets a coin amount from the reward
 * with SkuId 0, a card image URL fetched from the interactor by index, or both.
 */
using System.Linq;
using System.Threading.Tasks;
using Monosyne.Ext;
using BRITEVEX.ShinyChallenge.Challenge.View;
using BRITEVEX.ShinyChallenge.Common.Model;
using BRITEVEX.ShinyChallenge.Header.Milestones.Interactor;
using BRITEVEX.ShinyChallenge.Header.Milestones.View;
using BRITEVEX.Viper;

namespace BRITEVEX.ShinyChallenge.Header.Milestones.Presenter
{
    internal class MilestonesHeaderPresenter : PresenterBase
    {
        private readonly IMilestonesShinyChallengeHeaderView _view;
        private readonly IShinyChallengeView _challengeView;
        private readonly IMilestonesHeaderInteractor _interactor;

        public MilestonesHeaderPresenter(IMilestonesShinyChallengeHeaderView view, IShinyChallengeView challengeView, IMilestonesHeaderInteractor interactor)
        {
            _view = view;
            _challengeView = challengeView;
            _interactor = interactor;
        }

        protected override Task OnInitialize()
        {
            _challengeView.SetHeader(_view.Node);

            // Both steps ask the interactor about completion on their own, so a complete challenge
            // shows the completed header with no milestone items.
            InitializeMilestones();
            InitializeHeaderState();

            return Task.CompletedTask;
        }

        protected override void OnDispose()
        {
        }

        private void InitializeMilestones()
        {
            if (_interactor.GetChallengeComplete())
                return;

            var milestones = _interactor.GetMilestones();
            for (var i = 0; i < milestones.Length; i++)
            {
                var milestone = milestones[i];
                // The header view accepts only indices 0 to 2 and throws otherwise, so more than
                // three milestones would throw here.
                var milestoneView = _view.AddMilestone(i);
                var state = GetMilestoneViewState(milestone);
                milestoneView.SetState(state, milestone.IsNextToAchieve);
                milestoneView.SetRequiredPoints(milestone.PointsRequired.ToString());

                // Coins and CoinsAndCards are only derived when at least one reward has SkuId 0,
                // so Find has a match; with several coin rewards only the first one's amount is
                // shown.
                if (state == MilestoneItemState.Coins || state == MilestoneItemState.CoinsAndCards)
                {
                    var reward = milestone.Rewards.Find(model => model.SkuId == 0);
                    milestoneView.SetCoinsAmount(reward.Amount.ToShortenedString());
                }

                if (state == MilestoneItemState.Cards || state == MilestoneItemState.CoinsAndCards)
                {
                    var url = _interactor.GetMilestonePrizeImageUrl(i);
                    milestoneView.SetCardsUrl(url);
                }
            }
        }

        private void InitializeHeaderState()
        {
            if (_interactor.GetChallengeComplete())
            {
                _view.SetHeaderCompleted();
            }
            else
            {
                _view.SetHeaderActive(true);
                _view.SetCollectedCardsText(_interactor.GetPointsLeft().ToString());
            }
        }

        /// <summary>
        /// Achieved wins over rewards, and an empty reward list gives Unknown, which the item view
        /// ignores. Otherwise each reward updates the running state: SkuId 0 adds coins and any
        /// other SkuId adds cards, and once both kinds appear the result stays CoinsAndCards. For
        /// example, rewards with SkuIds [0, 5] go Unknown, then Coins, then CoinsAndCards, while
        /// [3, 8] end as Cards.
        /// </summary>
        private MilestoneItemState GetMilestoneViewState(ShinyChallengeMilestoneModel milestoneModel)
        {
            if (milestoneModel.IsAchieved)
                return MilestoneItemState.Complete;

            if (!milestoneModel.Rewards.Any())
                return MilestoneItemState.Unknown;

            var state = MilestoneItemState.Unknown;
            foreach (var reward in milestoneModel.Rewards)
            {
                if (reward.SkuId == 0)
                    state = state == MilestoneItemState.Unknown || state == MilestoneItemState.Coins ? MilestoneItemState.Coins : MilestoneItemState.CoinsAndCards;
                else
                    state = state == MilestoneItemState.Unknown || state == MilestoneItemState.Cards ? MilestoneItemState.Cards : MilestoneItemState.CoinsAndCards;
            }

            return state;
        }
    }
}
