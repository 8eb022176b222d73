/*
 * Loads the challenge failed flow, given a cancellation token, and reports the outcome as a bool.
 */
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.LevelRushRally.ChallengeFailed.Interactor
{
    public interface ILevelRushRallyChallengeFailedInteractor
    {
        Task<bool> Load(CancellationToken cancellationToken);
    }
}
