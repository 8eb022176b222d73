/*
 * Maps auction DTOs to models through six Build overloads, one per DTO type; the compiler picks
 * the overload from the argument's static type.
 */
using BRITEVEX.Auctions.Api.Dto;
using BRITEVEX.Auctions.Api.Dto.Animation;
using BRITEVEX.Auctions.Api.Model;
using BRITEVEX.Auctions.Api.Model.Animation;

namespace BRITEVEX.Auctions.Api.Builder
{
    public interface IAuctionsModelsBuilder
    {
        AuctionsInfoModel Build(AuctionsInfoDto infoDto);

        AuctionsItemCollectedModel Build(AuctionsItemCollectedDto collectedDto);

        AuctionsGameInfoModel Build(AuctionsGameInfoDto gameInfoDto);

        /// <summary>
        /// Takes the general AuctionsItemsDto, the same type that GetCollectedItems returns from
        /// the API.
        /// </summary>
        AuctionsItemsModel Build(AuctionsItemsDto collectedItemsDto);

        AuctionsGamePlayModel Build(AuctionsGamePlayDto playDto);

        AuctionsAnimationConfigModel Build(AuctionsAnimationConfigDto animationConfigDto);
    }
}
