/*
 * Three asset configurations for the dashes bar: arena, info popup and max offer. Each reads the
 * same dynamic config key for its bundle id, which stays null when the key is absent. Each reports
 * a fixed asset kind, tag and image key list. The arena configuration also draws its bundles id
 * and reward bundle ids from the dash points service's current state, each time those properties
 * are read.
 */
using System.Linq;
using DynamicConfig;
using BRITEVEX.DashPoints.API.Model;
using BRITEVEX.DashPoints.API.Service;
using BRITEVEX.Dashes.Common.Assets;
using Linq.Extras;

namespace BRITEVEX.Dashes.Bar.Assets
{
    public class DashesBarArenaAssetsConfiguration : IDashesAssetsConfiguration
    {
        /// <summary>
        /// Left null when the dynamic config lacks the key, so AssetKeys then holds a null entry.
        /// </summary>
        public readonly string DashesBarAssetId;

        private readonly IDashPointsService _barService;

        public DashesBarArenaAssetsConfiguration(IDashPointsService barService, IDynamicConfig dynamicConfig)
        {
            _barService = barService;

            if (dynamicConfig.TryGet("dashes:dashes_bar_asset_id", out string dashesBarAssetId))
            {
                DashesBarAssetId = dashesBarAssetId;
            }
        }

        public DashesFeatureAsset Asset => DashesFeatureAsset.Arena;
        public string AssetTag => "dashes_bar_arena";

        /// <summary>
        /// Built anew on each read, so it reflects the service's current state model rather than
        /// the one at construction.
        /// </summary>
        public string[] AssetKeys => new[] {_barService.DashPointsStateModel.BundlesAssetId, DashesBarAssetId};

        public string[] AssetImageKeys
        {
            get
            {
                // Premium reward ids come first, then free reward ids, with null or empty ids
                // dropped and "ArenaBackground" always last. Example: milestones with free ids A
                // and "" and premium ids B and C give [B, C, A, ArenaBackground].
                var keys = _barService.DashPointsStateModel.Milestones;
                var isHero = keys.Select(m => m.FreeReward.BundleId);
                var indexed = keys.Select(m => m.PremiumReward.BundleId);
                var result = indexed.Concat(isHero).Where(b => !string.IsNullOrEmpty(b))
                    .Append("ArenaBackground");

                return result.ToArray();
            }
        }
    }

    public class DashesBarInfoPopupAssetsConfiguration : IDashesAssetsConfiguration
    {
        public readonly string AssetId;

        public DashesBarInfoPopupAssetsConfiguration(IDynamicConfig dynamicConfig)
        {
            if (dynamicConfig.TryGet("dashes:dashes_bar_asset_id", out string assetId))
            {
                AssetId = assetId;
            }
        }

        public DashesFeatureAsset Asset => DashesFeatureAsset.Info;
        public string AssetTag => "dashes_info_popup";

        public string[] AssetKeys => new[] {AssetId};

        public string[] AssetImageKeys => DashesBarDynamicAssets.GetInfoPagesList(0);
    }

    public class DashesBarMaxOfferAssetsConfiguration : IDashesAssetsConfiguration
    {
        public readonly string AssetId;

        public DashesBarMaxOfferAssetsConfiguration(IDynamicConfig dynamicConfig)
        {
            if (dynamicConfig.TryGet("dashes:dashes_bar_asset_id", out string assetId))
            {
                AssetId = assetId;
            }
        }

        public DashesFeatureAsset Asset => DashesFeatureAsset.DashMaxOffer;
        public string AssetTag => "dashes_bar_purchase_popup";

        public string[] AssetKeys => new[] {AssetId};

        public string[] AssetImageKeys => new[] {"DashesMaxInfo"};
    }
}
