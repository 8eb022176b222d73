/*
 * Contract for turning a bonus-game description DTO, or one game entry from it, into
 * BonusGameExistingGame models.
 */
using BonusGame.Api.Model.Dto;
using BRITEVEX.ElevatorMiniGame.BonusGame.Model;

namespace BRITEVEX.ElevatorMiniGame.BonusGame.Builder
{
    internal interface IBonusGameExistingGameBuilder
    {
        BonusGameExistingGame[] BuildExistingGames(BonusGameApiDescriptionDto bonusGameDto);
        BonusGameExistingGame BuildExistingGame(BonusGameInfoDto bonusGameInfoDto);
    }
}
