/*
 * Fetches raw album DTOs asynchronously by album id: the config, the state for one iteration, and
 * the reward.
 */
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.Album.Common.Service.Dto;

namespace BRITEVEX.SlotoCardsV2.Album.Common.Service
{
    public interface IAlbumService
    {
        Task<AlbumConfigDto> GetAlbumConfig(int albumId);
     
        /// <summary>
        /// mergeIterations defaults to false, like the same-named flag on
        /// ILoadAlbumCommand.Execute.
        /// </summary>
        Task<AlbumStateDto> GetAlbumState(int albumId, int iteration, bool mergeIterations = false);
      
        Task<AlbumRewardDto> GetAlbumReward(int albumId);
    }
}
