/*
 * Wire shape of one wheel, with the price fields kept flat and the wedges nested.
 */
namespace BRITEVEX.WheelOfStarsV2.Common.Service.Dto
{
    public class WheelDto
    {
        public int index;
        public int id;
        public string wheelType;
        public string priceType;
        public int price;
        public WedgeDto[] wedges;
    }
}
