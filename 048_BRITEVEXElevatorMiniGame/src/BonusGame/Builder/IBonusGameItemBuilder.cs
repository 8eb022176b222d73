/*
 * Contract the state builder uses to convert service item DTOs into BonusGameItem models.
 */
using BonusGame.Api.Model.Dto.V1;
using BRITEVEX.ElevatorMiniGame.BonusGame.Model;

namespace BRITEVEX.ElevatorMiniGame.BonusGame.Builder
{
    internal interface IBonusGameItemBuilder
    {
        BonusGameItem[] BuildItems(ItemDto[] itemsDto);
    }
}
