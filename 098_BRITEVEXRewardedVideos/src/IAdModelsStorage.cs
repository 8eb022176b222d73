/*
 * Holds ad models per placement. UpdateAdModels refreshes them asynchronously; afterwards they are
 * read by placement or as the group model that holds the personalized-ads flag.
 */
using System.Threading.Tasks;
using BRITEVEX.RewardedVideos.API;
using BRITEVEX.RewardedVideos.API.Model;
using BRITEVEX.RewardedVideos.Model;

namespace BRITEVEX.RewardedVideos
{
    public interface IAdModelsStorage
    {
        Task UpdateAdModels();

        AdModel GetAdModel(AdPlacement placement);

        AdsGroupModel AdsGroupModel { get; }
    }
}
