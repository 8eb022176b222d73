/*
 * Fills in a set header's reward area. A set with a clan reward shows coins and clan points.
 * Otherwise the code looks up shiny-set info. If there is some, it shows the shiny and regular
 * coin amounts plus an extra prize image, or removes the prize slot. If there is none, it shows
 * only the coin reward.
 */
using System.Threading.Tasks;
using Core.Utils;
using BRITEVEX.Segmentation.API;
using BRITEVEX.TextValueFormatter.Contracts;
using BRITEVEX.TextValueFormatter.Implementation;
using BRITEVEX.TextValueFormatter.Settings;
using BRITEVEX.Viper;
using BRITEVEX.SlotoCardsV2.Album.AlbumSet.Interactor;
using BRITEVEX.SlotoCardsV2.Album.AlbumSet.View.Abstraction;
using BRITEVEX.SlotoCardsV2.Album.Common.View.AlbumSkin.Skins;
using static BRITEVEX.TextResources.AppResources;

namespace BRITEVEX.SlotoCardsV2.Album.AlbumSet.Presenter
{
    public class AlbumSetRewardsPresenter : PresenterBase
    {
        /// <summary>
        /// One fractional digit for short-formatted amounts; used by the Worldwide skin's formatter
        /// and by GetShortFormattedReward.
        /// </summary>
        private const int BrandedRewardFractionDigits = 1;
        /// <summary>
        /// Format string given to CommaSeparatedRangeFormatter for every skin other than Worldwide.
        /// </summary>
        private const string ParanormalInvestigationsCoinsCountFormat = "{0}";

        private readonly IAlbumSetHeaderShinableView _shinableView;
        private readonly IAlbumSetRewardsView _view;
        private readonly IAlbumSetHeaderInteractor _interactor;
        private readonly IValueFormatter _numberFormatter;
        private readonly int _setId;

        public class Parameters
        {
            public Parameters(
                int setId,
                IAlbumSetRewardsView rewardsView,
                IAlbumSetHeaderShinableView shinableRewardsView)
            {
                SetId = setId;
                RewardsView = rewardsView;
                ShinableRewardsView = shinableRewardsView;
            }

            public int SetId { get; }
            public IAlbumSetRewardsView RewardsView { get; }
            public IAlbumSetHeaderShinableView ShinableRewardsView { get; }
        }

        public AlbumSetRewardsPresenter(IAlbumSetHeaderInteractor interactor, IAlbumSkin albumSkin, Parameters prameters)
        {
            _shinableView = prameters.ShinableRewardsView;
            _view = prameters.RewardsView;
            _interactor = interactor;

            // The skin picks the formatter for coins-only and clan amounts; the shiny header
            // amounts bypass it and always use the short formatter.
            if (albumSkin.AlbumSetSkin == AlbumSetSkinType.Worldwide)
            {
                _numberFormatter = new NumberShortFormatter(BrandedRewardFractionDigits);
            }
            else
            {
                _numberFormatter = new CommaSeparatedRangeFormatter(ParanormalInvestigationsCoinsCountFormat);
            }
            _setId = prameters.SetId;
        }

        protected override async Task OnInitialize()
        {
            // The presenter completes once the reward lookups finish; each await below checks
            // Completed before touching views.
            await ShowRewards(_setId);
            Complete();
        }

        private async Task ShowRewards(int setId)
        {
            // The clan check is synchronous and takes priority; shiny info is only requested for
            // sets without a clan reward.
            if (_interactor.HasClanReward(setId))
            {
                ShowClansRewards(setId);
            }
            else
            {
                await ShowShinableRewards(setId);
            }
        }

        private async Task ShowShinableRewards(int setId)
        {
            var shinySetInfo = await _interactor.GetShinableInfo(setId);
            if (Completed)
            {
                return;
            }

            // A null info leads to the plain coin reward in the regular rewards view instead of
            // the shinable view.
            if (shinySetInfo != null)
            {
                // Setting up shinable rewards.
                await ShowShinableRewards(shinySetInfo);

                // Getting potential image url for extra reward.
                var extraRewardImageUrl = await _interactor.GetShinableExtraRewardImageUrl(shinySetInfo.ShinySetId);
                if (Completed)
                {
                    return;
                }

                // A null URL means no extra reward, and the prize slot is removed from the
                // shinable view.
                if (extraRewardImageUrl != null)
                {
                    ShowExtraReward(extraRewardImageUrl);
                }
                else
                {
                    RemoveExtraPrize();
                }
            }
            else
            {
                // No shinable rewards.
                ShowCoinsRewardOnly(setId);
            }
        }

        private void RemoveExtraPrize()
        {
            _shinableView.RemoveExtraPrize();
        }

        private void ShowExtraReward(string extraRewardImageUrl)
        {
            _shinableView.AddExtraPrize(extraRewardImageUrl);
        }

        /// <summary>
        /// Takes the shiny and regular set ids from the same ShinySetInfo; only the shiny amount is
        /// awaited, while the regular amount is read synchronously after the Completed check.
        /// </summary>
        private async Task ShowShinableRewards(BRITEVEX.SlotoCardsV2.Album.Shiny.Model.ShinySetInfo shinySetInfo)
        {
            var shinyCoinsReward = await _interactor.GetShinableCoinsRewardAmount(shinySetInfo.ShinySetId);
            if (Completed)
            {
                return;
            }

            var regularCoinsReward = _interactor.GetCoinsRewardAmount(shinySetInfo.RegularSetId);
            // The leading plus is added here, outside the formatter, for both header amounts.
            var shinyFormattedReward = "+" + GetShortFormattedReward(shinyCoinsReward);
            var regularFormattedReward = "+" + GetShortFormattedReward(regularCoinsReward);

            _shinableView.SetShinableHeaderCoins(shinyFormattedReward, regularFormattedReward);
        }

        private string GetShortFormattedReward(double value)
        {
            // Creates a fresh short formatter on each call, independent of the skin-chosen
            // _numberFormatter.
            return new NumberShortFormatter(BrandedRewardFractionDigits).Format(value);
        }

        /// <summary>
        /// Used only for the coins-only view: the amount goes through the skin's formatter, then
        /// into the SlotoCards_SetReward resource text, and the plus sign is put in front of the
        /// whole string.
        /// </summary>
        private string GetFormattedReward(double reward)
        {
            var formatedReward = _numberFormatter.Format(reward);
            return "+" + string.Format(SlotoCards_SetReward, formatedReward);
        }

        private void ShowCoinsRewardOnly(int setId)
        {
            var coins = _interactor.GetCoinsRewardAmount(setId);
            var formatedReward = GetFormattedReward(coins);
            _view.SetCoinsReward(formatedReward);
        }

        /// <summary>
        /// Clan rewards get plain formatted numbers, with no plus sign and no resource text; coins
        /// and points share the skin's formatter.
        /// </summary>
        private void ShowClansRewards(int setId)
        {
            var coins = _interactor.GetCoinsRewardAmount(setId);
            var formatter = _numberFormatter;

            var coinsText = formatter.Format(coins);
            var points = _interactor.GetClanPointsAmount(setId);
            var pointsText = formatter.Format(points);

            _view.SetClanRewards(coinsText, pointsText);
        }

        protected override void OnDispose() { }
    }
}
