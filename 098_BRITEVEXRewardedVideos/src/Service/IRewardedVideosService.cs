/*
 * Rewarded-video operations: fetch placements as a group model, show an ad and report success,
 * update the personalized-ads flags, and test the ad networks.
 */
using System.Threading.Tasks;
using BRITEVEX.RewardedVideos.API.Model;
using BRITEVEX.RewardedVideos.Model;

namespace BRITEVEX.RewardedVideos.Service
{
    public interface IRewardedVideosService
    {
        Task<AdsGroupModel> GetPlacements();

        Task<bool> ShowVideo(AdModel adPlacement);
        Task<bool> UpdatePersonalizedAds(bool isEnabled, bool isPopupShown, bool isPolicyAccepted);
        void TestAdNetworks();
    }
}
