/*
 * Server calls for rewarded videos: fetch placements, register a video view for a placement, and
 * send the three personalized-ads flags.
 */
using System.Threading.Tasks;
using SF.Common.Dal.Model;
using BRITEVEX.RewardedVideos.Api.Dto;

namespace BRITEVEX.RewardedVideos.Api
{
    public interface IRewardedVideosApi
    {
        Task PersonalizedAdsUpdate(bool isEnabled, bool isPopupShown, bool isPolicyAccepted);

        Task<AdPlacementsResponseDto> GetPlacements();
        Task<ViewVideoResponseDto> ViewVideo(string placement);
    }
}
