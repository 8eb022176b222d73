/*
 * Fills the placeholders in asset name templates. Format puts the current trader level in, and
 * FormatReward builds the sku reward asset name from a reward list.
 */
using System;
using BRITEVEX.Auctions.Service;
using SF.Common.Model;
using static BRITEVEX.Auctions.View.AssetConfigs.AuctionsDynamicAssetsComposer;

namespace BRITEVEX.Auctions.View.AssetConfigs
{
    public class AuctionsAssetsFormatter : IAuctionsAssetsFormatter
    {
        public const string TraderLevelDynamicField = "{traderLevel}";
        public const string SkuUniqueIdDynamicField = "{skuUniqueId}";

        private readonly IAuctionsService _auctionsService;

        public AuctionsAssetsFormatter(IAuctionsService auctionsService)
        {
            _auctionsService = auctionsService;
        }

        public string Format(string value)
        {
            // Only "{traderLevel}" is replaced, so names without it come back unchanged; with
            // trader level 3, "main_screen_podium_{traderLevel}" becomes "main_screen_podium_3".
            return value.Replace(TraderLevelDynamicField, _auctionsService.InfoModel.TraderLevel.ToString());
        }

        public string FormatReward(Api.Model.AuctionsRewardModel[] rewards)
        {
            var rewardSkuUniqueId = string.Empty;
            // Each reward whose SkuId is not None overwrites the id, so the last such reward in
            // the array decides the result. Package and Machine rewards append their package id or
            // machine after an underscore, and others use the numeric SkuId alone.
            foreach (var reward in rewards)
            {
                switch (reward.SkuId)
                {
                    case SkuId.None:
                        continue;
                    case SkuId.Package:
                        rewardSkuUniqueId = $"{(int) reward.SkuId}_{reward.SkuData.packageId}";
                        continue;
                    case SkuId.Machine:
                        rewardSkuUniqueId = $"{(int)reward.SkuId}_{reward.SkuData.machine}";
                        continue;
                    default:
                        rewardSkuUniqueId = ((int)reward.SkuId).ToString();
                        break;
                }
            }

            // An empty array, or one holding only None rewards, leaves the id empty, and the
            // method returns an empty string instead of a template.
            if (string.IsNullOrEmpty(rewardSkuUniqueId))
                return string.Empty;
            
            return SkuRewardTemplate.Replace(SkuUniqueIdDynamicField, rewardSkuUniqueId);
        }
    }
}
