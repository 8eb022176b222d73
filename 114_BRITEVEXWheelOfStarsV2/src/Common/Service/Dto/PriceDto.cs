/*
 * One price entry, with a price type string and an integer price.
 */
namespace BRITEVEX.WheelOfStarsV2.Common.Service.Dto
{
    public class PriceDto
    {
        public string priceType;
        public int price;
    }
}
