using System.Threading.Tasks;
using BRITEVEX.Tournamania.API.Contest.Dto;

namespace BRITEVEX.Tournamania.API.Contracts
{
    /// <summary>The tournaments the player takes part in, by game.</summary>
    public interface ITournamaniaService
    {
        /// <summary>The contest running on the game, 0 when none.</summary>
        long GetContestForGame(int gameId);

        /// <summary>The contest's state on the game (the limits cap the next users and high scores returned); null when
        /// the contest is none.</summary>
        Task<ContestInfoResponse> GetContestsInfo(long contestId, int gameId, int nextUsersLimit, int highScoresLimit, bool withHighscores);
    }
}
