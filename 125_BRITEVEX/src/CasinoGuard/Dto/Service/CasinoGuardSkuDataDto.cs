/*
 * Extends the SKU data DTO with card fields, which the builder reads only when the reward SKU is a
 * card.
 */
using SF.Common.Dto;
using BRITEVEX.SkuHandler.API.Dto;

namespace BRITEVEX.CasinoGuard.Dto.Service
{
    public class CasinoGuardSkuDataDto : SkuDataDto, IDto
    {
        public int cardRareness;
        public string cardTypeName;
        public int cardCount;
    }
}
