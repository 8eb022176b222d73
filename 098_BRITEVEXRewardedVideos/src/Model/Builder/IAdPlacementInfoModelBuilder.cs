/*
 * Converts one placement DTO from the response into an ad model.
 */
using BRITEVEX.RewardedVideos.API.Model;
using BRITEVEX.RewardedVideos.Api.Dto;

namespace BRITEVEX.RewardedVideos.Model.Builder
{
    public interface IAdPlacementInfoModelBuilder
    {
        AdModel Build(AdPlacementInfoDto dto);
    }
}
