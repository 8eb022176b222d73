using System.Threading.Tasks;
using BRITEVEX.Tournamania.API.Contest.Dto;
using BRITEVEX.Tournamania.API.Contracts;

namespace BRITEVEX.Tournamania
{
    /// <summary>
    /// The tournaments the player takes part in, by game. The contests list (IContestApi) has no implementation in the
    /// tree and its contests name no game, so no game has a contest running here (0), and a contest's state is none.
    /// </summary>
    public class TournamaniaService : ITournamaniaService
    {
        public long GetContestForGame(int gameId) => 0;

        public Task<ContestInfoResponse> GetContestsInfo(long contestId, int gameId, int nextUsersLimit, int highScoresLimit, bool withHighscores) =>
            Task.FromResult<ContestInfoResponse>(null);
    }
}
