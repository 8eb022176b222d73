/*
 * Per-sku converter from reward data DTOs to models; CanConvert lets callers choose the builder
 * that matches a sku.
 */
using SF.Common.Model;
using BRITEVEX.RewardedVideos.API.Model;
using BRITEVEX.RewardedVideos.Api.Dto;

namespace BRITEVEX.RewardedVideos.Model.Builder
{
    public interface IAdRewardDataModelBuilder
    {
        bool CanConvert(SkuId sku);

        AdRewardSkuDataModel Build(AdRewardSkuDataDto adRewardSkuData);
    }
}
