/*
 * Raises ChallengeFailed with a challenge state; StartMonitoring is asynchronous and returns a
 * bool.
 */
using System;
using System.Threading.Tasks;
using BRITEVEX.LevelRushRally.Common.Model;

namespace BRITEVEX.LevelRushRally.ChallengeFailed.Interactor
{
    public interface ILevelRushRallyChallengeFailedMonitorInteractor
    {
        event Action<LevelRushRallyChallengeState> ChallengeFailed;

        Task<bool> StartMonitoring();
    }
}
