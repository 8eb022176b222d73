/*
 * Builds a challenge state from the LevelRushRallyChallengeDto that ILevelRushRallyService
 * returns.
 */
using BRITEVEX.LevelRushRally.Common.Model;
using BRITEVEX.LevelRushRally.Common.Service.Dto;

namespace BRITEVEX.LevelRushRally.Common.Interactor
{
    public interface ILevelRashRallyChallengeBuilder
    {
        LevelRushRallyChallengeState BuildChallengeState(LevelRushRallyChallengeDto challengeDto);
    }
}
