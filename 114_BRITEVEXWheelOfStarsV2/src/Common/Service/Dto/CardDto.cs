/*
 * Wire shape of one card, with its prices held as nested price DTOs.
 */
namespace BRITEVEX.WheelOfStarsV2.Common.Service.Dto
{
    public class CardDto
    {
        public int id;
        public int amount;
        public int rarity;
        public string type;
        public PriceDto[] prices;
    }
}
