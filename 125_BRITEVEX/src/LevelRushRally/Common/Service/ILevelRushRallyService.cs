/*
 * Fetches the active challenge and starts the next milestone, both returning challenge DTOs, while
 * GrabAndGo and KeepSpinning return bools.
 */
using System.Threading.Tasks;
using BRITEVEX.LevelRushRally.Common.Service.Dto;

namespace BRITEVEX.LevelRushRally.Common.Service
{
    public interface ILevelRushRallyService
    {
        Task<LevelRushRallyChallengeDto> GetActiveChallenge();
        Task<LevelRushRallyChallengeDto> StartNextMilestone();
        Task<bool> GrabAndGo();
        Task<bool> KeepSpinning();
    }
}
