/*
 * Contest server calls. They cover contest lists, lite info, prize distribution, versus variants,
 * winnings history and reward bundles by instance id. MaintenanceErrorCode exposes a maintenance
 * error code for callers.
 */
using System.Threading.Tasks;

namespace BRITEVEX.Tournamania.Api
{
    public interface IContestApi
    {
        int MaintenanceErrorCode { get; }
        Task<BRITEVEX.Tournamania.API.Contest.Dto.ContestResult[]> GetContestsList();
        /// <summary>
        /// Takes limits for next users and high scores, plus a flag that says whether high scores
        /// are wanted.
        /// </summary>
        Task<BRITEVEX.Tournamania.API.Contest.Dto.ContestInfoResponseLite> GetContestsInfoLite(long contestId, int gameSubTypeId, int nextUsersLimit, int highScoresLimit, bool withHighscores);
        Task<BRITEVEX.Tournamania.API.Contest.Dto.ContestPrizeDistributionResponse> GetPrizeDistribution(long contestId);

        Task<BRITEVEX.Tournamania.API.Contest.Dto.ContestResult[]> GetContestsListVs();
        Task<BRITEVEX.Tournamania.API.Contest.Dto.ContestInfoResponseLite> GetContestsInfoVs(long contestId);

        Task<BRITEVEX.Tournamania.API.Contest.Dto.ContestWinningsResponse> GetWinningsHistory();
        /// <summary>
        /// time is a long; the interface fixes no unit for it.
        /// </summary>
        Task<BRITEVEX.Tournamania.API.Contest.Dto.ContestWinningResponse> GetWinningsHistorySince(long time);
        Task<BRITEVEX.Tournamania.API.Contest.Dto.ContestRewardsBundlesDto> GetRewardsBundles(long[] instanceIds);
    }
}
