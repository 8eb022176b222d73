/*
 * Fills the default challenge header. On initialization it first places its view's node into the
 * challenge view. It then pushes three things from the interactor into the view: the completed
 * state, the comma-formatted required card count, and each merged reward. It holds no
 * subscriptions, so disposal has nothing to release.
 */
using System.Threading.Tasks;
using Monosyne.Ext;
using SF.Common.Utils;
using BRITEVEX.ShinyChallenge.Common.Model;
using BRITEVEX.ShinyChallenge.Header.Default.Interactor;
using BRITEVEX.ShinyChallenge.Header.Default.View;
using BRITEVEX.Viper;

namespace BRITEVEX.ShinyChallenge.Header.Default.Presenter
{
    internal class DefaultHeaderPresenter : PresenterBase
    {
        private readonly Challenge.View.IShinyChallengeView _challengeView;
        private readonly IDefaultHeaderView _view;
        private readonly IDefaultHeaderInteractor _interactor;

        public DefaultHeaderPresenter(Challenge.View.IShinyChallengeView challengeView, IDefaultHeaderView view, IDefaultHeaderInteractor interactor)
        {
            _challengeView = challengeView;
            _view = view;
            _interactor = interactor;
        }

        protected override Task OnInitialize()
        {
            // The header node is attached before any values are set, so the header is already in
            // the challenge view while its text and states are filled.
            _challengeView.SetHeader(_view.Node);

            SetHeaderState();
            ShowRequiredCardsAmount();
            ShowRewards();

            return Task.CompletedTask;
        }

        protected override void OnDispose()
        {
            // nothing to do
        }

        private void SetHeaderState()
        {
            _view.SetChallengeCompletedState(_interactor.Completed);
        }

        private void ShowRequiredCardsAmount()
        {
            var amount = _interactor.GetRequiredCardsAmount().ToCommaSeparatedString();
            _view.SetRequiredCardsAmount(amount);
        }

        private void ShowRewards()
        {
            // GetRewards returns one entry per reward type, so each type reaches ShowReward at
            // most once.
            foreach (var reward in _interactor.GetRewards())
                ShowReward(reward);
        }

        private void ShowReward(ShinyChallengeReward reward)
        {
            // Only coin and wild card rewards reach the view; any other reward type falls through
            // the switch and is not shown.
            switch (reward.RewardType)
            {
                case ShinyChallengeRewardType.Coins:
                    var formattedRewardAmount = reward.RewardValue.ToShorthandStringWithFractional(4, 1);
                    _view.ShowCoinsReward(formattedRewardAmount);
                    break;

                case ShinyChallengeRewardType.WildCard:
                    // The cast truncates the double toward zero, e.g. 1.9 becomes 1 and so shows
                    // the one-card state.
                    _view.SetWildsAmount((int) reward.RewardValue);
                    break;
            }
        }
    }
}
