/*
 * Converts the whole placements response DTO into a single ads group model.
 */
using BRITEVEX.RewardedVideos.Api.Dto;

namespace BRITEVEX.RewardedVideos.Model.Builder
{
    public interface IAdPlacementGroupModelBuilder
    {
        AdsGroupModel Build(AdPlacementsResponseDto dto);
    }
}
