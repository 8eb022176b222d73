/*
 * Builds a succeed state from either a succeed DTO or a challenge state, the overload being chosen
 * at compile time from the argument's declared type.
 */
using BRITEVEX.LevelRushRally.Common.Model;
using BRITEVEX.LevelRushRally.Common.Service.Dto;

namespace BRITEVEX.LevelRushRally.Common.Interactor
{
    public interface ILevelRashRallyChallengeSucceedBuilder
    {
        LevelRushRallyChallengeSucceedState BuildSucceedState(LevelRushRallyChallengeSucceedDto succeedDto);
        LevelRushRallyChallengeSucceedState BuildSucceedState(LevelRushRallyChallengeState challengeState);
    }
}
