/*
 * Gives the arena the current challenge state, the UTC time now, the time left, and an
 * asynchronous start of the next milestone that yields Unit rather than a state.
 */
using System;
using System.Threading.Tasks;
using Monosyne;
using BRITEVEX.LevelRushRally.Common.Model;

namespace BRITEVEX.LevelRushRally.Arena.Challenge.Interactor
{
    public interface ILevelRushRallyArenaChallengeInteractor
    {
        LevelRushRallyChallengeState GetCurrentChallenge();
        DateTime UtcNow();
        TimeSpan TimeToEnd();
        Task<Unit> StartNextMilestone();
    }
}
