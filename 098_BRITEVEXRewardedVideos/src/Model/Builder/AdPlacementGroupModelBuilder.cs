/*
 * Turns the placements response DTO into an AdsGroupModel, building each placement through
 * IAdPlacementInfoModelBuilder and copying the user's personalized-ads flags. A missing DTO,
 * placements list or user info logs an error and yields AdsGroupModel.Empty instead of throwing.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.RewardedVideos.Api.Dto;
using BRITEVEX.RewardedVideos.API;
using BRITEVEX.RewardedVideos.API.Model;
using XLog;

namespace BRITEVEX.RewardedVideos.Model.Builder
{
    public class AdPlacementGroupModelBuilder : IAdPlacementGroupModelBuilder
    {
        private readonly IAdPlacementInfoModelBuilder _infoModelBuilder;

        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(AdPlacementGroupModelBuilder));

        public AdPlacementGroupModelBuilder(IAdPlacementInfoModelBuilder infoModelBuilder)
        {
            _infoModelBuilder = infoModelBuilder;
        }

        public AdsGroupModel Build(AdPlacementsResponseDto dto)
        {
            if (dto == null || dto == AdPlacementsResponseDto.Empty)
            {
                Log.Error("AdPlacementsResponseDto is Null or Empty!");
                return AdsGroupModel.Empty;
            }

            if (dto.placements == null)
            {
                Log.Error("Placements in AdPlacementsResponseDto is Null!");
                return AdsGroupModel.Empty;
            }

            // Placements that the info builder rejects by returning AdModel.Empty are dropped, so
            // three placements with one rejected give a list of two.
            List<AdModel> placementInfoModels = dto.placements.Select(placement => _infoModelBuilder.Build(placement))
                .Where(placement => placement != AdModel.Empty).ToList();

            // An empty list is only logged; if user info is present, the group is still built with
            // no models.
            if (!placementInfoModels.Any())
            {
                Log.Error("No valid placementInfoModels!");
            }

            // User info is checked after the placements are built, and when it is absent those
            // models are discarded as well.
            if (dto.userInfo == null)
            {
                Log.Error("UserInfo in AdPlacementsResponseDto is Null!");
                return AdsGroupModel.Empty;
            }

            return new AdsGroupModel(placementInfoModels, dto.userInfo.personalizedAdsPopupShown, 
                dto.userInfo.personalizedAds, dto.userInfo.personalizedAdsPolicyAccepted);
        }
    }
}
