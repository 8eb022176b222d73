/*
 * Fetches the rewards of finished chest cycles, and collects one reward by id, returning the
 * uniform response so callers can check its result.
 */
using ApiCommunication.Network;
using BRITEVEX.Clans.Arena.Chests.ClanChestsCycleFinish.Dto;
using System.Threading.Tasks;

namespace BRITEVEX.Clans.Arena.Chests.ClanChestsCycleFinish.Api
{
    public interface IClanChestsCycleFinishApi
    {
        Task<ClanChestsCycleFinishDto[]> GetChestsCycleRewards();
        Task<UniformResponse<object>> CollectChestsCycleRewards(string rewardId);
    }
}
