/*
 * Shapes of the placements response: a list of ad placements, each with a type, status,
 * activeInSec, asset id and rewards, plus the user's personalized-ads flags.
 */
namespace BRITEVEX.RewardedVideos.Api.Dto
{
    public class AdUserDataDto
    {
        public long jobId;
        public bool personalizedAds;
        public bool personalizedAdsPopupShown;
        public bool personalizedAdsPolicyAccepted;
    }

    public class AdPlacementInfoDto
    {
        public string type;
        public string status;
        public int activeInSec;
        public string assetId;
        public AdRewardInfoDto[] rewards;
    }

    public class AdPlacementsResponseDto
    {
        /// <summary>
        /// Static instance whose placements array starts empty and whose user info starts as a
        /// default object, so neither field begins as null.
        /// </summary>
        public static AdPlacementsResponseDto Empty = new AdPlacementsResponseDto();
        
        public AdPlacementInfoDto[] placements = new AdPlacementInfoDto[0];
        public AdUserDataDto userInfo = new AdUserDataDto();
    }
}
