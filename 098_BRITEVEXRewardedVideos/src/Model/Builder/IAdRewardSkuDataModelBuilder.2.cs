/*
 * Converts sku-specific reward data DTOs into reward data models; unlike the per-sku builder, it
 * has no CanConvert check.
 */
using BRITEVEX.RewardedVideos.API.Model;
using BRITEVEX.RewardedVideos.Api.Dto;

namespace BRITEVEX.RewardedVideos.Model.Builder
{
    public interface IAdRewardSkuDataModelBuilder
    {
        AdRewardSkuDataModel Build(AdRewardSkuDataDto dto);
    }
}
