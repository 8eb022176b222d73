/*
 * Builds a price model from a price object, from a balance object, or from a raw amount and a type
 * string.
 */
using BRITEVEX.WheelOfStarsV2.Common.Model.Models;
using BRITEVEX.WheelOfStarsV2.Common.Service.Dto;

namespace BRITEVEX.WheelOfStarsV2.Common.Model.ModelBuilders
{
    internal interface IPriceModelBuilder
    {
        PriceModel Build(PriceDto dto);
        PriceModel Build(BalanceDto dto);
        PriceModel Build(int price, string priceType);
    }
}
