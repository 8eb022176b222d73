/*
 * Checks auction DTOs through seven Validate overloads that return bool, one per DTO type,
 * including AuctionsItemDto, for which the models builder has no Build overload.
 */
using BRITEVEX.Auctions.Api.Dto;
using BRITEVEX.Auctions.Api.Dto.Animation;

namespace BRITEVEX.Auctions.Api.Validator
{
    public interface IAuctionsServerDataValidator
    {
        bool Validate(AuctionsInfoDto infoDto);

        bool Validate(AuctionsItemDto itemDto);

        bool Validate(AuctionsItemCollectedDto collectedDto);

        bool Validate(AuctionsGameInfoDto gameInfoDto);

        bool Validate(AuctionsItemsDto itemsDto);

        bool Validate(AuctionsGamePlayDto gamePlayDto);

        bool Validate(AuctionsAnimationConfigDto configDto);
    }
}
