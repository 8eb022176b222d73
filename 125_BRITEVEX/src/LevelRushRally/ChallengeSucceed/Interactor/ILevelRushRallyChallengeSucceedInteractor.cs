/*
 * Exposes the passed challenge id and tries to collect the reward for a challenge id; the token
 * comes first, then the id.
 */
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.LevelRushRally.ChallengeSucceed.Interactor
{
    public interface ILevelRushRallyChallengeSucceedInteractor
    {
        string PassedChallengeId { get; }
        Task<bool> TryCollectLevelRushRallyReward(CancellationToken stopToken, string challengeId);
    }
}
