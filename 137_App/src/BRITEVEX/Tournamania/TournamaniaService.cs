using System.Threading.Tasks;
using BRITEVEX.Tournamania.Api;
using BRITEVEX.Tournamania.API.Contest.Dto;
using BRITEVEX.Tournamania.API.Contracts;

namespace BRITEVEX.Tournamania
{
    /// <summary>
    /// The tournaments the player takes part in, by game. The contests list (IContestApi) names no game, so no game has a
    /// contest running here by itself (0); a machine opened for a contest (its switch-game event's contest) asks the
    /// contest's state from the contests service; a contest that is none has no state.
    /// </summary>
    public class TournamaniaService : ITournamaniaService
    {
        private readonly IContestApi _contestApi;

        public TournamaniaService(IContestApi contestApi)
        {
            _contestApi = contestApi;
        }

        public long GetContestForGame(int gameId) => 0;

        public async Task<ContestInfoResponse> GetContestsInfo(long contestId, int gameId, int nextUsersLimit, int highScoresLimit, bool withHighscores)
        {
            if (contestId == 0)
                return null;
            var info = await _contestApi.GetContestsInfoLite(contestId, gameId, nextUsersLimit, highScoresLimit, withHighscores);
            return info == null ? null : new ContestInfoResponse(info.ToModel());
        }
    }
}
