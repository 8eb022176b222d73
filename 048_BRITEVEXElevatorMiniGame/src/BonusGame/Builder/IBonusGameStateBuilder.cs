/*
 * Contract for building a BonusGameState, including its current step, from a preview or a play
 * response.
 */
using BonusGame.Api.Model.Dto.V1;
using BRITEVEX.ElevatorMiniGame.BonusGame.Model;

namespace BRITEVEX.ElevatorMiniGame.BonusGame.Builder
{
    internal interface IBonusGameStateBuilder
    {
        BonusGameState BuildStateFromPreview(BonusGameApiPreviewDto dto);
        BonusGameState BuildStateFromPlay(BonusGameApiPlayDto dto);
    }
}
