/*
 * Connects the collect popup to its data and lifecycle. SetRewards writes the coin total of the
 * collected rewards as "^" plus the comma-separated amount. The view's Opened event triggers Show
 * and StartClosing triggers Hide. Both subscriptions are removed in OnViewDispose.
 */
using System.Threading.Tasks;
using Monosyne.Ext;
using BRITEVEX.ArenaRewards.API.Model;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.SkuHandler.API.Extension;

namespace BRITEVEX.Dashes.Bank.View.Collect
{
    public class DashesBankCollectPopupPresenter : PresenterBase<IDashesBankCollectPopup>
    {
        private const string CoinsTemplate = "^{0}";

        public DashesBankCollectPopupPresenter(PresenterParameters parameters)
            : base(parameters)
        {
            View.Opened += OnOpened;
            View.StartClosing += OnStartClosing;
        }

        public Task<bool> SetRewards(ArenaRewardModel[] collectedRewards)
        {
            var coins = collectedRewards.GetCoinsAmount();
            View.SetCoinsAmount(string.Format(CoinsTemplate, coins.ToCommaSeparatedString()));

            // The returned task is always already completed with true.
            return Task.FromResult(true);
        }

        private void OnOpened()
        {
            View.Show();
        }

        private void OnStartClosing()
        {
            View.Hide();
        }

        protected override void OnViewDispose()
        {
            View.Opened -= OnOpened;
            View.StartClosing -= OnStartClosing;

            base.OnViewDispose();
        }
    }
}
