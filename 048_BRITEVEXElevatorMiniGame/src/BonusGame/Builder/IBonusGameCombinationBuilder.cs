/*
 * Contract the state builder uses to turn service combination DTOs into BonusGameCombination
 * models.
 */
using BonusGame.Api.Model.Dto.V1;
using BRITEVEX.ElevatorMiniGame.BonusGame.Model;

namespace BRITEVEX.ElevatorMiniGame.BonusGame.Builder
{
    internal interface IBonusGameCombinationBuilder
    {
        BonusGameCombination[] BuildCombinations(CombinationDto[] combinationsDto);
    }
}
