/*
 * Maps a price type string to the PriceType enum.
 */
namespace BRITEVEX.WheelOfStarsV2.Common.Model.Models
{
    internal interface IPriceTypeConverter
    {
        PriceType ConvertToCardType(string priceType);
    }
}
