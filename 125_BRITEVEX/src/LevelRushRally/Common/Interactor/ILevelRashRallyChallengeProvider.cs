/*
 * Supplies the current challenge state, from cache only when asked, and starts the next milestone,
 * returning a state; the default useCache = false is compiled into callers.
 */
using System.Threading.Tasks;
using BRITEVEX.LevelRushRally.Common.Model;

namespace BRITEVEX.LevelRushRally.Common.Interactor
{
    public interface ILevelRashRallyChallengeProvider
    {
        Task<LevelRushRallyChallengeState> GetCurrentChallenge(bool useCache = false);
        Task<LevelRushRallyChallengeState> StartNextMilestone();
    }
}
