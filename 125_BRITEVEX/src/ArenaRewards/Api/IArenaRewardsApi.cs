using System.Threading.Tasks;
using BRITEVEX.ArenaRewards.Model.Dto;

namespace BRITEVEX.ArenaRewards.Api
{
    /// <summary>
    /// Provides access to Arena Rewards server API
    /// </summary>
    public interface IArenaRewardsApi
    {
        /// <summary>
        /// Gets active Arena Reward info for selected reward IDs (all user rewards by default)
        /// </summary>
        /// <param name="rewardIds">ID of rewards. Empty array means "use all"</param>
        /// <returns>Set of active rewards</returns>
        Task<ActiveArenaRewardResponseDto[]> GetActive(params string[] rewardIds);

        /// <summary>
        /// Collects reward by its ID
        /// </summary>
        /// <param name="rewardId">Reward ID</param>
        /// <returns>Result model</returns>
        Task<CollectArenaRewardResponseDto> Collect(string rewardId);
    }
}
