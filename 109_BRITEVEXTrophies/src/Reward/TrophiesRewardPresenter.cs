/*
 * Shows the reward earned for a trophy. The reward list is first reduced to at most one medals SKU
 * (type "200013") and one other SKU. With both present, the view shows medals together with the
 * reward. With only one, it shows either the medal count or the custom reward. The custom reward's
 * image comes from a dynamic asset keyed by trophy group and index, with a default image when no
 * URL is returned. The view stays hidden until its layout has been filled in.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Monosyne;
using SF.Common.Network;
using SF.Common.UI.Controls;
using SF.Common.UI.Controls.V3.WebImageCachedNode;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.Viper;

namespace BRITEVEX.Trophies.Reward
{
    public class TrophiesRewardPresenter : PresenterBase
    {
        private readonly ITrophiesRewardView _view;
        private readonly TrophiesRewardParams _param;
        private readonly IDynamicAssetsService _assetsService;
        private readonly IWebImageLoader _webImageLoader;
        private readonly Game _game;

        /// <summary>
        /// With group "x" and index 3, the two formats produce asset id "trophies_x" and asset name
        /// "3_reward".
        /// </summary>
        private const string DynamicAssetId = "trophies_{0}";
        private const string RewardAssetName = "{0}_reward";

        public TrophiesRewardPresenter(ITrophiesRewardView view, TrophiesRewardParams param,
            IDynamicAssetsService assetsService, IWebImageLoader webImageLoader,
            Game game)
        {
            _view = view;
            _param = param;
            _assetsService = assetsService;
            _webImageLoader = webImageLoader;
            _game = game;
        }

        protected async override Task OnInitialize()
        {
            _view.SetViewVisible(false);
            var normalized = NormalizeRewards(_param.Reward);

            // A count of 2 always means medals first and the other reward second, because
            // NormalizeRewards adds them in that order, and an empty list matches neither branch,
            // so the view stays hidden.
            if (normalized.Count == 2)
            {
                _view.ShowMedalsWithReward();
                _view.SetMedalsAmount(normalized[0].RewardAmount);
                await ShowCustomSku(normalized[1]);
                // The presenter may complete while the asset lookup is pending, and in that case
                // the view is never made visible.
                if (Completed)
                {
                    return;
                }
                _view.SetViewVisible(true);
            }
            else if (normalized.Count == 1)
            {
                if (normalized[0].RewardType == "200013")
                {
                    _view.ShowMedals();
                    _view.SetMedalsAmount(normalized[0].RewardAmount);
                }
                else
                {
                    _view.ShowReward();
                    // This call is not awaited, so the view becomes visible before the image URL
                    // has been fetched, and the image and amount are set afterwards.
                    ShowCustomSku(normalized[0]);
                }
                _view.SetViewVisible(true);
            }
        }

        private async Task ShowCustomSku(TrophiesRewardSku sku)
        {
            var assetId = string.Format(DynamicAssetId, _param.TrophyGroup);
            var assetName = string.Format(RewardAssetName, _param.Index);
            var url = await _assetsService.GetMediaUrlAssetWithCache(assetId, assetName, DisposeToken);
            // Checked after the await because the presenter can finish while the URL is being
            // fetched, and the view is then left untouched.
            if (Completed)
            {
                return;
            }
            if (string.IsNullOrEmpty(url))
            {
                _view.ShowDefaultImage();
            }
            else
            {
                // LoadAsync is not awaited, so the node is handed to the view while its image is
                // still loading.
                var img = new WebImageCachedNode(_game, _webImageLoader, true);
               
                img.LoadAsync(url, nameof(TrophiesRewardPresenter));
                _view.ShowCustomImage();
                _view.AddRewardImage(img);
            }

            // The amount label is shown only for amounts of 2 or more: an amount of 1 hides it,
            // while 3 shows it.
            if (sku.RewardAmount >= 2)
            {
                _view.SetRewardAmountVisible(true);
                _view.SetRewardAmount(sku.RewardAmount);
            }
            else
            {
                _view.SetRewardAmountVisible(false);
            }
        }

        /// <summary>
        /// Keeps the first medals SKU and the first non-medals SKU, medals first. Any further SKUs
        /// are dropped, and an empty input gives an empty list.
        /// </summary>
        private static List<TrophiesRewardSku> NormalizeRewards(IReadOnlyCollection<TrophiesRewardSku> rewards)
        {
            var medals = rewards.FirstOrDefault(p => p.RewardType == "200013");
            var reward = rewards.FirstOrDefault(p => p.RewardType != "200013");
            var normalized = new List<TrophiesRewardSku>();
            if (medals != null)
            {
                normalized.Add(medals);
            }
            if (reward != null)
            {
                normalized.Add(reward);
            }
            return normalized;
        }

        protected override void OnDispose()
        {
        }
    }
}
