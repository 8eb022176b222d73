using System.Threading.Tasks;
using BRITEVEX.ArenaRewards.API.Model;

namespace BRITEVEX.ArenaRewards.API
{
    /// <summary>The player's arena rewards: which of them are active, and collecting one.</summary>
    public interface IArenaRewardsService
    {
        Task<ArenaRewardsListModel> Collect(string rewardId);

        /// <summary>The active rewards among those given (none asked, none given).</summary>
        Task<ActiveArenaRewardsModel[]> GetActive(params string[] rewardIds);
    }
}
