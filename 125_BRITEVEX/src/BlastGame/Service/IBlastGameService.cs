/*
 * Blast game service contract. GetBoardInfo returns no value, while GetCachedBoardInfo is a
 * property returning the feature model; PickItem and GetJackpotModel return their models directly.
 */
namespace BRITEVEX.BlastGame.Service
{
    using System.Threading;
    using System.Threading.Tasks;
    using BRITEVEX.BlastGame.Model;
    using BRITEVEX.PickGame.API.Model;
    using BRITEVEX.ProgressiveJackpot.API.Model;

    public interface IBlastGameService
    {
        Task GetBoardInfo(long pickGameId, CancellationToken stopToken);

        BlastGameFeatureModel GetCachedBoardInfo { get; }

        Task<PickGamePickItemModel> PickItem(long pickGameId, int itemId);

        Task<ProgressiveJackpotProgressModel> GetJackpotModel(string jackpotId);
    }
}
