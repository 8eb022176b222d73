/*
 * Converts one reward entry DTO, sku id plus data, into a reward model.
 */
using BRITEVEX.RewardedVideos.API.Model;
using BRITEVEX.RewardedVideos.Api.Dto;

namespace BRITEVEX.RewardedVideos.Model.Builder
{
    public interface IAdRewardInfoModelBuilder
    {
        AdRewardModel Build(AdRewardInfoDto dto);
    }
}
